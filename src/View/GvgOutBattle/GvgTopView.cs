/*
 * Drives the guild battle top screen. SetData stores the top model and gives its rank to the
 * reward list button. SetUI reads the stored model to show win and lose counts, the rank image,
 * the next start time and the schedule rows. The two banner methods switch banners on their own;
 * the guild box gacha variant loads the banner sprite in a coroutine and reveals the event banner
 * only once the sprite has arrived.
 */
using Alice.Data.GvgOutBattle;
using Alice.EventHandler.GvgOutBattle;
using Alice.Model.Banner;
using Alice.Model.GvgOutBattle;
using Alice.View.Common;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.AssetBundle.Banner;

namespace Alice.View.GvgOutBattle
{
    public class GvgTopView : MonoBehaviour
    {
        #region プロパティ

        [SerializeField]
        private GameObject eventBanner;

        [SerializeField]
        private GameObject gvgTopMedalBanner001;

        [SerializeField]
        private Text gvgWinNumValueText;

        [SerializeField]
        private Text gvgLoseNumValueText;

        [SerializeField]
        private Text upGradeDownGradeTermsText;

        [SerializeField]
        private GameObject[] guildRankImageList;

        [SerializeField]
        private Text nextGvgTimeValueText;

        [SerializeField]
        private GvgRewardMstListButton gvgRewardMstListButton;

        [SerializeField]
        private GvgScheduleList[] gvgScheduleList;

        [SerializeField]
        private GameObject isCalculateFinishedParts;

        [SerializeField]
        private GameObject gvgTopCountAggregateTextImage;

        [SerializeField]
        private Image gvgTopEventBanner001;

        [SerializeField]
        private GameObject gvgTopMedalBanner002;

        /// <summary>
        /// Assigned by SetData; SetUI dereferences it, so SetData has to come first.
        /// </summary>
        private GvgOutBattleTopModel gvgOutBattleTopModel;

        #endregion

        #region メソッド
        /// <summary>
        /// バナーの表示設定。
        /// </summary>
        public void SetBannerView(int isBannerType)
        {
            // A value of 0 shows the event banner and 1 shows medal banner 001; any other value
            // hides both.
            eventBanner.SetActive(isBannerType == 0);
            gvgTopMedalBanner001.SetActive(isBannerType == 1);
        }
        /// <summary>
        /// データの設定
        /// </summary>
        /// <param name="gvgOutBattleTopModel">Gvg out battle top model.</param>
        public void SetData(GvgOutBattleTopModel gvgOutBattleTopModel)
        {
            this.gvgOutBattleTopModel = gvgOutBattleTopModel;
            // Passes the rank on so that the reward list button can open the list for this rank.
            gvgRewardMstListButton.SetGuildRank(gvgOutBattleTopModel.Rank);
        }

        /// <summary>
        /// ギルドガチャ解放バナーの表示設定。
        /// </summary>
        /// <param name="bannerMstId">バナーID</param>
        public void SetOpenGuildBoxGachaBannerView(int bannerMstId)
        {
            // 該当バナー表示
            gvgTopMedalBanner001.SetActive(bannerMstId == 0);
            // An id of 0 shows medal banner 001, and any non-zero id shows medal banner 002
            // instead.
            gvgTopMedalBanner002.SetActive(bannerMstId != 0);

            // イベントバナー非表示
            gvgTopEventBanner001.transform.parent.gameObject.SetActive(false);

            // 強制バナーを試行
            var bannerDataModel = AriesSingleton<BannerDataModelRepository>.Instance.GetByBannerMstId(bannerMstId);
            // Loading starts only for a non-zero id that has a banner model; otherwise the event
            // banner stays hidden.
            if (bannerDataModel != null && bannerMstId != 0)
            {
                // The coroutine runs on this MonoBehaviour, so Unity stops it if this object is
                // deactivated or destroyed before the sprite arrives.
                StartCoroutine(
                    AriesSingleton<BannerAssetLoader>.Instance.LoadBannerSprite(
                        bannerDataModel, (Sprite res) =>
                        {
                            // Runs when the loader delivers the sprite; the parent is activated
                            // only after this, which avoids showing an empty image.
                            gvgTopEventBanner001.sprite = res;
                            gvgTopEventBanner001.transform.parent.gameObject.SetActive(true);
                        }
                    )
                );
            }
        }

        /// <summary>
        /// UIの設定。
        /// </summary>
        public void SetUI()
        {
            // ギルド戦の勝利数の処理表示フラグ
            isCalculateFinishedParts.SetActive(gvgOutBattleTopModel.IsCalculateFinished);
            // Exactly one of the result section and the aggregating image is active.
            gvgTopCountAggregateTextImage.SetActive(!gvgOutBattleTopModel.IsCalculateFinished);
            // The counts, the terms text and the rank image are touched only after calculation has
            // finished; until then they keep their earlier values.
            if (gvgOutBattleTopModel.IsCalculateFinished)
            {
                //ギルド戦の(ボーナス除く)勝利数の表示
                gvgWinNumValueText.text = gvgOutBattleTopModel.WinCount.ToString();
                // ギルド戦の(ボーナス除く)敗北数の表示
                gvgLoseNumValueText.text = gvgOutBattleTopModel.LoseCount.ToString();
                // 昇格降格の条件バナー
                upGradeDownGradeTermsText.text = gvgOutBattleTopModel.GvgRankSubMsg;

                // ギルド戦のギルドランクに対して該当のバナーを表示
                for (var i = 0; i < guildRankImageList.Length; i++)
                {
                    // Rank is used as a zero-based index. For example, rank 2 activates only the
                    // third image, and a rank outside the array leaves every image inactive.
                    guildRankImageList[i].SetActive(i == gvgOutBattleTopModel.Rank);
                }
            }

            // 次のギルド戦の開始時刻
            nextGvgTimeValueText.text = gvgOutBattleTopModel.NextGvgTime.ToString("HH:mm");

            // ギルド戦予定表の1戦目、2戦目のUI設定
            // Rows beyond the schedule's entries are not set.
            for (var i = 0; i < gvgScheduleList.Length && i < gvgOutBattleTopModel.GvgSchedule.Length; i++)
            {
                // GVG必殺技情報共通ロジックからGVG必殺技情報取得
                GvgUltimateArtInfo gvgUltimateArtInfo = null;
                // If no info matches the id, null is passed on.
                foreach (GvgUltimateArtInfo tmpGvgUltimateArtInfo in gvgOutBattleTopModel.GvgUltimateArtInfoList)
                {
                    // This is a linear search that takes the first info whose gvgDataId matches
                    // this schedule entry.
                    if (gvgOutBattleTopModel.GvgSchedule[i].gvgDataId == tmpGvgUltimateArtInfo.gvgDataId)
                    {
                        gvgUltimateArtInfo = tmpGvgUltimateArtInfo;
                        break;
                    }
                }
                // The row receives a one-based number, so the first schedule entry gets 1 and the
                // second gets 2.
                gvgScheduleList[i].SetData(gvgOutBattleTopModel.GvgSchedule[i], gvgUltimateArtInfo, gvgOutBattleTopModel.NextGvgTime, i + 1);
                // SetUI is called right after SetData so that the row draws from the data it was
                // just given.
                gvgScheduleList[i].SetUI();
            }
        }

        #endregion
    }
}

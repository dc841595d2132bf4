/*
 * Switches what the guild ranking menu displays: the tab pair for the current mode, the buttons
 * and headings tied to that mode, the rank badge image, the filter button labels and the join
 * button. Each public method touches only its own objects, so callers combine them.
 * OnSetGuildRankingMenuViewType sets the mode-dependent parts, and the other methods change single
 * elements on top of that state.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;

namespace Alice.View.GuildRanking {
    /// <summary>
    /// ギルドランキングメニュープレファブ
    /// </summary>
    public class GuildRankingMenuParts : MonoBehaviour {
        #region フィールド
        /// <summary>
        /// ギルドランキングメニューオブジェクト配列(押下時)
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankingMenuOnButtonList;

        /// <summary>
        /// ギルドランキングメニューオブジェクト配列(非押下時)
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankingMenuOffButtonList;

        /// <summary>
        /// ギルドランキングオブジェクト配列
        /// </summary>
        [SerializeField]
        private GameObject[] gvgGuildRankImageList;

        /// <summary>
        /// ギルドランクパーツオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject guildRankParts;

        /// <summary>
        /// ランキングボタンテキストコンポーネント
        /// </summary>
        [SerializeField]
        private Text rankButtonText;

        /// <summary>
        /// 期間ボタンテキストコンポーネント
        /// </summary>
        [SerializeField]
        private Text periodButtonText;

        /// <summary>
        /// ランキングボタンオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject rankingButton;

        /// <summary>
        /// 期間ボタンオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject periodButton;

        /// <summary>
        /// ランキング見出し画像オブジェクト
        /// </summary>
        [SerializeField]
        private GameObject rankingHeadingIconImage;

        /// <summary>
        /// 期間見出し画像オブジェクト
        /// </summary>
        [SerializeField]
        private GameObject periodHeadingIconImage;

        /// <summary>
        /// ギルド参加ボタンオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject joinButton;
        #endregion
        #region メソッド

        /// <summary>
        /// ギルドランキングメニューの表示を切り替える
        /// </summary>
        /// <param name="modeType">表示切替モードタイプ</param>
        public void OnSetGuildRankingMenuViewType(GuildRankingModel.ModeType modeType, bool isOwnGuild) {
            // The mode's integer value is used as the tab index, so the enum order must match the
            // order of both button arrays. The on array must also be at least as long as the off
            // array.
            for (int i = 0; i < guildRankingMenuOffButtonList.Length; i++) {
                guildRankingMenuOffButtonList[i].SetActive(i != (int)modeType);
                guildRankingMenuOnButtonList[i].SetActive(i == (int)modeType);
            }

            // These defaults are set for every mode. The SelfRanking branch below then overrides
            // guildRankParts with isOwnGuild, so in that mode it shows only when the player's
            // guild exists.
            rankingButton.SetActive(modeType == GuildRankingModel.ModeType.AllRanking);
            guildRankParts.SetActive(modeType == GuildRankingModel.ModeType.SelfRanking);

            // Mode values other than the two cases below leave the headings and the period button
            // as they were.
            switch (modeType) {
                case GuildRankingModel.ModeType.AllRanking:
                    // The full ranking always shows both headings and the period button, whatever
                    // isOwnGuild is.
                    rankingHeadingIconImage.SetActive(true);
                    periodHeadingIconImage.SetActive(true);
                    periodButton.SetActive(true);
                    break;
                case GuildRankingModel.ModeType.SelfRanking:
                    guildRankParts.SetActive(isOwnGuild);
                    rankingHeadingIconImage.SetActive(isOwnGuild);
                    periodHeadingIconImage.SetActive(isOwnGuild);
                    periodButton.SetActive(isOwnGuild);
                    break;
            }
        }

        /// <summary>
        /// ギルドランキングの段位画像の表示切替
        /// </summary>
        /// <param name="guildRankImageuType"></param>
        public void SetGuildRankImageViewType(int guildRankImageuType) {
            // Only the image whose index equals the argument is shown. A value outside 0 to
            // Length-1, such as -1, hides every image.
            for (int i = 0; i < gvgGuildRankImageList.Length; i++) {
                gvgGuildRankImageList[i].SetActive(i == guildRankImageuType);
            }
        }

        /// <summary>
        /// フィルター画面ボタンのテキスト情報をセットする
        /// </summary>
        /// <param name="rankText">ランキングテキスト情報</param>
        /// <param name="periodText">期間テキスト情報</param>
        public void SetFilterButtonText(string rankText, string periodText) {
            // Only the two labels change, and both strings are used exactly as the caller passes
            // them.
            rankButtonText.text = rankText;
            periodButtonText.text = periodText;
        }

        /// <summary>
        /// 参加するボタンオブジェクトを非表示にする
        /// </summary>
        public void HideJoinButton() {
            // No method in this class turns the join button back on.
            joinButton.SetActive(false);
        }

        #endregion
    }
}

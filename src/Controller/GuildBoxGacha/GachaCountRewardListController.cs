/*
 * Screen that lists guild box gacha rewards grouped by draw count. Initialize keeps the reward
 * response and a sprite dictionary keyed by each reward's index in rewardData. On first display,
 * Start loads one sprite per reward into that dictionary, waiting for each load in turn, and skips
 * loading when the dictionary already has entries. SetUI then writes the current draw count and
 * builds one row part for each distinct drawNum, in order of first appearance. It marks a row as
 * reached when its drawNum is at most the current count.
 */
using Alice.Controller.Common;
using Alice.Data.GuildBoxGacha;
using Alice.EventHandler.Card;
using Alice.EventHandler.Item;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Net.Http.GuildBoxGacha;
using Alice.View.Common;
using Alice.View.GuildBoxGacha;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.GuildBoxGacha
{
    /// <summary>
    /// ガチャ回数報酬一覧画面コントローラー
    /// </summary>
    public class GachaCountRewardListController : BaseController,
        ICardViewClickEventHandler,
        IItemPartsClickEventHandler
    {
        /// <summary>
        /// 回数別報酬一覧パーツ
        /// </summary>
        [SerializeField]
        private GameObject gachaCountRewardListParts;

        /// <summary>
        /// スクロール対象のコンテンツ領域
        /// </summary>
        [SerializeField]
        private Transform gachaRewardContent;

        /// <summary>
        /// GachaCountText
        /// </summary>
        [SerializeField]
        private Text gachaCountText;

        /// <summary>
        /// 取得した回数分の報酬情報
        /// </summary>
        private GetGuildBoxGachaRewardDataRes rewardDataRes;

        /// <summary>
        /// 報酬一覧
        /// </summary>
        private Dictionary<int, Sprite> rewardSprite;

        /// <summary>
        /// ViewBackType
        /// </summary>
        protected override BackType ViewBackType
        {
            get
            {
                return BackType.GuildBoxGacha;
            }
        }

        /// <summary>
        /// IsAutoTransition
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                // Automatic transition is off, so Start calls StartTransitionInAnimation itself
                // after the rows are built.
                return false;
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="data">data</param>
        public override void Initialize(BaseInitialData data)
        {
            InitialData initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            // The dictionary is a reference type, so sprites added here go into the caller's own
            // instance. That is why a refresh that passes the same dictionary finds it non-empty
            // and skips loading.
            rewardDataRes = initialData.gachaRewardDataRes;
            rewardSprite = initialData.gachaRewardSprite;
        }

        /// <summary>
        /// Start
        /// </summary>
        private IEnumerator Start()
        {
            // トランジションマスク
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // 遷移初期表示時のデータの受け渡し
            // rewardSpriteのリフレッシュ時は実施しない
            if (rewardDataRes != null && rewardSprite.Count == 0)
            {
                // Loading happens only when a response exists and the dictionary is empty, so
                // callers must pass a non-null dictionary. Each entry is keyed by index i, which
                // SetUI reads back as j.
                for (int i = 0; i < rewardDataRes.rewardData.Length; i++)
                {
                    RewardDataRecord rewardData = rewardDataRes.rewardData[i];
                    switch (rewardData.objectType)
                    {
                        case (int)Config.ObjectType.Item:
                        case (int)Config.ObjectType.RareItem:
                            {
                                ItemMstModel itemMstModel = ItemMstModelRepository.Instance.GetByItemMstId(rewardData.objectId);
                                // The lambda captures the loop variable i, which all iterations
                                // share. The key is right only because the loop waits here for the
                                // load coroutine, so the loader's callback must run before that
                                // coroutine ends.
                                yield return StartCoroutine(Aries.Common.AriesSingleton<Alice.AssetBundle.Item.ItemAssetLoader>.Instance.LoadItemSprite(
                                    itemMstModel,
                                    (res) =>
                                    {
                                        rewardSprite.Add(i, res);
                                    }
                                    ));
                                break;
                            }
                        // Cards use the loader's card sprite. Object types not listed in this
                        // switch get no entry at all.
                        case (int)Config.ObjectType.Card:
                        case (int)Config.ObjectType.RareCard:
                            {
                                CardMstModel cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(rewardData.objectId);
                                yield return StartCoroutine(Aries.Common.AriesSingleton<Alice.AssetBundle.Card.CardAssetLoader>.Instance.LoadCardSSprite(
                                    cardMstModel,
                                    (res) =>
                                    {
                                        rewardSprite.Add(i, res);
                                    }
                                    ));
                                break;
                            }
                        case (int)Config.ObjectType.Money:
                            {
                                // Money uses the locally provided gold image, so nothing needs to
                                // be waited for.
                                rewardSprite.Add(i, SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetGoldImage());
                                break;
                            }
                        case (int)Config.ObjectType.CurrentCoin:
                        case (int)Config.ObjectType.FreeCoin:
                            {
                                // Both coin types share the same crystal image.
                                rewardSprite.Add(i, SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetCrystalImage());
                                break;
                            }
                    }
                }
            }

            // SetUI runs whether or not loading happened, so a refresh reuses the sprites already
            // in the dictionary.
            SetUI(rewardDataRes, rewardSprite);

            // MonoBehaviour.Start()の実行を待つ
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// レスポンスデータを回数分に分割する
        /// </summary>
        /// <param name="gachaRewardDataRes">報酬情報</param>
        /// <param name="gachaRewardSprite">報酬一覧</param>
        private void SetUI(GetGuildBoxGachaRewardDataRes gachaRewardDataRes, Dictionary<int, Sprite> gachaRewardSprite)
        {
            // 回数設定
            gachaCountText.text = "現在的轉蛋次數：　<color=#B42F00FF>" + gachaRewardDataRes.drawCount + "</color>次";

            // The first pass collects each distinct drawNum in order of first appearance, without
            // sorting. For example, drawNum values 10, 10, 30, 20 give rows 10, 30, 20.
            bool setDrawCount = false;
            List<int> setDrawCountlist = new List<int>();

            // 報酬情報から取得した回数情報だけ格納
            for (int i = 0; i < gachaRewardDataRes.rewardData.Length; i++)
            {
                RewardDataRecord rewardData = gachaRewardDataRes.rewardData[i];
                // 重複確認
                setDrawCount = false;
                for (int j = 0; j < setDrawCountlist.Count; j++)
                {
                    // 重複が見つかった場合は格納対象外
                    if (setDrawCountlist[j] == rewardData.drawNum)
                    {
                        setDrawCount = true;
                        break;
                    }
                }
                if (!setDrawCount)
                {
                    setDrawCountlist.Add(rewardData.drawNum);
                }
            }

            Sprite rewardDataSprite;

            // スプライト・表示する回数の格納リスト
            List<Sprite> rewardSpriteList = new List<Sprite>();
            List<int> rewardCountList = new List<int>();
            List<int> rewardTypeList = new List<int>();
            List<RewardDataRecord> rewardDataList;

            // ガチャ報酬取得回数分だけ表示する
            for (int i = 0; i < setDrawCountlist.Count; i++)
            {
                // The three lists are cleared and reused for each row. ToArray copies them before
                // the next row, so earlier rows keep their own data. rewardDataList is created new
                // for each row.
                rewardSpriteList.Clear();
                rewardCountList.Clear();
                rewardTypeList.Clear();
                rewardDataList = new List<RewardDataRecord>();

                // ガチャ報酬情報から対象報酬回数情報を格納
                for (int j = 0; j < gachaRewardDataRes.rewardData.Length; j++)
                {
                    RewardDataRecord rewardData = gachaRewardDataRes.rewardData[j];
                    // Every row scans the whole rewardData array, so rewards keep their response
                    // order inside each row.
                    if (setDrawCountlist[i] == rewardData.drawNum)
                    {
                        // TryGetValue sets rewardDataSprite to null when index j has no sprite,
                        // for example for an unlisted object type, and that null goes into the
                        // row.
                        gachaRewardSprite.TryGetValue(j, out rewardDataSprite);

                        rewardSpriteList.Add(rewardDataSprite);
                        rewardCountList.Add(rewardData.num);
                        rewardTypeList.Add(rewardData.objectType);
                        rewardDataList.Add(rewardData);
                    }
                }

                // パーツを生成し、親の設定後に初期化
                GameObject gachaCountRewardListObj = Instantiate(gachaCountRewardListParts);
                // Passing false to SetParent keeps the prefab's local position and scale under the
                // scroll content.
                gachaCountRewardListObj.transform.SetParent(gachaRewardContent, false);
                // The last argument is true when the row's drawNum is at most the current draw
                // count. With a count of 25, rows 10 and 20 get true and row 30 gets false.
                gachaCountRewardListObj.GetComponent<GachaCountRewardListPartsView>().SetUI(
                    setDrawCountlist[i],
                    rewardSpriteList.ToArray(),
                    rewardCountList.ToArray(),
                    setDrawCountlist[i] <= gachaRewardDataRes.drawCount
                );
                // CreateReward receives only the records of this row, in the same order as the
                // sprite and count arrays.
                gachaCountRewardListObj.GetComponent<GachaCountRewardListPartsView>().CreateReward(rewardDataList.ToArray());
            }
        }

        /// <summary>
        /// 初期化データ
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// 取得した回数分の報酬情報
            /// </summary>
            public GetGuildBoxGachaRewardDataRes gachaRewardDataRes;

            /// <summary>
            /// 報酬一覧
            /// </summary>
            public Dictionary<int, Sprite> gachaRewardSprite;
        }
    }
}

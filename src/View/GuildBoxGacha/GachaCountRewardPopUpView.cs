/*
 * Popup listing guild box gacha draw-count rewards. Show takes an InitialData, builds the rows and
 * then opens through DoShow. SetUI collects each distinct drawNum in first-seen order, then for
 * each one gathers the matching rewards' sprites and amounts. It instantiates one
 * GachaCountRewardListPartsView row per threshold, marked complete when the threshold is at or
 * below the current draw count.
 */
using System.Collections.Generic;
using Alice.Net.Http.GuildBoxGacha;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ガチャ報酬ビュー
    /// </summary>
    public class GachaCountRewardPopUpView : PopupView
    {
        /// <summary>
        /// 報酬リスト用
        /// </summary>
        [SerializeField]
        GameObject gachaCountRewardListParts;

        /// <summary>
        /// 報酬リストのオブジェクト
        /// </summary>
        [SerializeField]
        Transform gachaRewardContent;

        /// <summary>
        /// ガチャ回転数
        /// </summary>
        [SerializeField]
        Text gachaCountText;

        private InitialData initData = null;

        /// <summary>
        /// 画面の表示
        /// </summary>
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            // Returns early on null data, so the popup is neither filled nor shown.
            if (data == null) return;
            this.initData = data as InitialData;

            // 報酬用UIの設定
            SetUI(initData.gachaRewardDataRes, initData.gachaRewardSprite);

            DoShow(container, action);
        }

        /// <summary>
        /// 報酬の設定
        /// </summary>
        /// <param name="gachaRewardDataRes">ガチャ回数</param>
        /// <param name="gachaRewardSprite">報酬の画像</param>
        private void SetUI(GetGuildBoxGachaRewardDataRes gachaRewardDataRes, Dictionary<int, Sprite> gachaRewardSprite)
        {
            // 報酬数を更新
            gachaCountText.text = "現在的轉蛋次數：　<color=#B42F00FF>" + gachaRewardDataRes.drawCount + "</color>次";

            bool isDuplication = false;

            var drawCountList = new List<int>();

            // First pass removes duplicate thresholds: draw numbers 10, 10, 30 give the list 10,
            // 30, in the order they first appear in rewardData.
            for (int i = 0; i < gachaRewardDataRes.rewardData.Length; i++)
            {
                var reward = gachaRewardDataRes.rewardData[i];

                isDuplication = false;
                for (int j = 0; j < drawCountList.Count; j++)
                {
                    if (drawCountList[j] == reward.drawNum)
                    {
                        isDuplication = true;
                        break;
                    }
                }

                if (!isDuplication) drawCountList.Add(reward.drawNum);
            }

            Sprite rewardSprite;

            var rewardSpriteList = new List<Sprite>();
            var rewardCountList = new List<int>();

            // Second pass builds one row per distinct threshold. For threshold 10 in that example,
            // the rewards at indexes 0 and 1 both go into the same row.
            for (int i = 0; i < drawCountList.Count; i++)
            {
                // The two lists are reused across rows and cleared here. ToArray below copies
                // them, so clearing does not change rows already built.
                rewardSpriteList.Clear();
                rewardCountList.Clear();

                for (int j = 0; j < gachaRewardDataRes.rewardData.Length; j++)
                {
                    var reward = gachaRewardDataRes.rewardData[j];

                    if (drawCountList[i] == reward.drawNum)
                    {                        
                        // Sprites are keyed by the reward's index in rewardData, not by draw
                        // number. A missing key leaves rewardSprite null and a null is added,
                        // which keeps the sprite and amount lists aligned.
                        gachaRewardSprite.TryGetValue(j, out rewardSprite);

                        rewardSpriteList.Add(rewardSprite);
                        rewardCountList.Add(reward.num);
                    }
                }

                var gachaCountRewardListPartsInstance = Instantiate(gachaCountRewardListParts);
                // With worldPositionStays false, the prefab keeps its local layout under
                // gachaRewardContent.
                gachaCountRewardListPartsInstance.transform.SetParent(gachaRewardContent, false);
                // A row is complete when its threshold is at or below drawCount: threshold 30 with
                // 30 draws is complete, and with 29 draws it is not.
                gachaCountRewardListPartsInstance.GetComponent<GachaCountRewardListPartsView>().SetUI(drawCountList[i], rewardSpriteList.ToArray(),
                    rewardCountList.ToArray(), (drawCountList[i] <= gachaRewardDataRes.drawCount));
            }
        }

        /// <summary>
        /// Payload for Show, pairing the reward response with sprites keyed by reward index.
        /// </summary>
        public class InitialData
        {
            public GetGuildBoxGachaRewardDataRes gachaRewardDataRes;
            public Dictionary<int, Sprite> gachaRewardSprite;

            public InitialData(GetGuildBoxGachaRewardDataRes rewardDataRes, Dictionary<int, Sprite> rewardSprite)
            {
                this.gachaRewardDataRes = rewardDataRes;
                this.gachaRewardSprite = rewardSprite;
            }
        }
    }
}

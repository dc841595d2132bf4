/*
 * Builds the guild box gacha draw-count reward list on a scene object, using the same steps as
 * GachaCountRewardPopUpView.SetUI. It shows the current draw count, collects distinct drawNum
 * thresholds in first-seen order, then instantiates one GachaCountRewardListPartsView row per
 * threshold with its rewards' sprites and amounts. Rows are appended under gachaRewardContent
 * without clearing existing children.
 */
using System.Collections.Generic;
using Alice.Net.Http.GuildBoxGacha;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// ガチャ報酬ビュー
    /// </summary>
    public class GachaCountRewardView : MonoBehaviour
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

        /// <summary>
        /// 報酬の設定
        /// </summary>
        /// <param name="gachaRewardDataRes">ガチャ回数</param>
        /// <param name="gachaRewardSprite">報酬の画像</param>
        public void SetUI(GetGuildBoxGachaRewardDataRes gachaRewardDataRes, Dictionary<int, Sprite> gachaRewardSprite)
        {
            // 報酬数を更新
            gachaCountText.text = "現在的轉蛋次數：　<color=#B42F00FF>" + gachaRewardDataRes.drawCount + "</color>次";

            bool isDuplication = false;

            var drawCountList = new List<int>();

            // Keeps only the first occurrence of each drawNum: thresholds 5, 10, 5, 20 become 5,
            // 10, 20.
            for (int i = 0; i < gachaRewardDataRes.rewardData.Length; i ++)
            {
                var reward = gachaRewardDataRes.rewardData[i];

                isDuplication = false;
                for (int j = 0; j < drawCountList.Count; j ++)
                {
                    if(drawCountList[j] == reward.drawNum)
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

            for (int i = 0; i < drawCountList.Count; i ++)
            {
                rewardSpriteList.Clear();
                rewardCountList.Clear();

                // Each row rescans all rewards and keeps those whose drawNum equals this row's
                // threshold.
                for (int j = 0; j < gachaRewardDataRes.rewardData.Length; j ++)
                {
                    var reward = gachaRewardDataRes.rewardData[j];

                    if (drawCountList[i] == reward.drawNum)
                    {
                        // The dictionary key is the reward's position j in rewardData. An absent
                        // key adds a null sprite, so both lists stay the same length.
                        gachaRewardSprite.TryGetValue(j, out rewardSprite);

                        rewardSpriteList.Add(rewardSprite);
                        rewardCountList.Add(reward.num);
                    }
                }

                var gachaCountRewardListPartsInstance = Instantiate(gachaCountRewardListParts);
                gachaCountRewardListPartsInstance.transform.SetParent(gachaRewardContent, false);
                // Completion is drawNum <= drawCount: with 12 draws, thresholds 10 and 12 are
                // complete and 15 is not.
                gachaCountRewardListPartsInstance.GetComponent<GachaCountRewardListPartsView>().SetUI(drawCountList[i], rewardSpriteList.ToArray(),
                    rewardCountList.ToArray() ,(drawCountList[i] <= gachaRewardDataRes.drawCount));
            }
        }
    }
}

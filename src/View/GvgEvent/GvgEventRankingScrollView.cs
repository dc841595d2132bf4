/*
 * Shows the ranking rewards in rows already placed under parent. Each row is paired with the
 * reward at its sibling index, and rows past the end of the array are hidden. SetData must run
 * before SetScrollView; a null array is stored as empty, which hides every row.
 */
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Net.Http.GvgEvent;
using Aries.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Ranking rewards of the reward screen: the row at sibling index n shows reward n with its
    /// rank; extra rows are hidden.
    /// </summary>
    public class GvgEventRankingScrollView : MonoBehaviour
    {
        const string rankingStr = "第{0}名";

        [SerializeField]
        Transform parent;

        GvgEventRankingRewardDataRecord[] rewardList;

        public void SetData(GvgEventRankingRewardDataRecord[] rewardList)
        {
            this.rewardList = rewardList ?? new GvgEventRankingRewardDataRecord[0];
        }

        public void SetScrollView()
        {
            // The master lists are read once per call and shared by every row for name lookup.
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var itemMstModelList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            foreach (Transform row in parent)
            {
                int index = row.GetSiblingIndex();
                if (index >= rewardList.Length)
                {
                    row.gameObject.SetActive(false);
                    continue;
                }
                var reward = rewardList[index];
                // Example: ranking 1234 formatted with "#,0" becomes 1,234, using the current
                // culture's group separator, and the label reads 第1,234名.
                row.GetComponent<GvgEventRewardRowParts>().SetView(string.Format(rankingStr, reward.ranking.ToString("#,0")),
                    reward.objectType, reward.objectId, reward.num, false, cardMstModelList, itemMstModelList);
                row.gameObject.SetActive(true);
            }
        }
    }
}

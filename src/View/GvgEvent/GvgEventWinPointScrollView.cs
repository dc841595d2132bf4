/*
 * Stores the guild's win points and the reward records in SetData, then SetScrollView fills the
 * existing child rows of parent; SetScrollView needs SetData to have run first, or rewardList is
 * still null. Each row shows the reward at its own sibling index, along with the card and item
 * master lists. A row is marked achieved once the stored points reach that reward's threshold. No
 * rows are created, and rows beyond the reward count are hidden.
 */
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Net.Http.GvgEvent;
using Aries.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Win point rewards of the reward screen: the row at sibling index n shows reward n, marked
    /// achieved when the guild's win points reach it; extra rows are hidden.
    /// </summary>
    public class GvgEventWinPointScrollView : MonoBehaviour
    {
        const string winPointStr = "{0}點";

        [SerializeField]
        Transform parent;

        int winPoint;
        GvgEventWinPointRewardDataRecord[] rewardList;

        public void SetData(int winPoint, GvgEventWinPointRewardDataRecord[] rewardList)
        {
            this.winPoint = winPoint;
            // A null list becomes empty, so SetScrollView hides every row instead of throwing.
            this.rewardList = rewardList ?? new GvgEventWinPointRewardDataRecord[0];
        }

        public void SetScrollView()
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var itemMstModelList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            foreach (Transform row in parent)
            {
                // Rows are matched to rewards only by their position under parent, so row order
                // must follow reward order.
                int index = row.GetSiblingIndex();
                if (index >= rewardList.Length)
                {
                    row.gameObject.SetActive(false);
                    continue;
                }
                var reward = rewardList[index];
                // For example, a reward at 10000 shows as "10,000點" where the culture groups with
                // commas, and it is achieved when the stored winPoint is 12000, since 12000 >=
                // 10000.
                row.GetComponent<GvgEventRewardRowParts>().SetView(string.Format(winPointStr, reward.winPoint.ToString("#,0")),
                    reward.objectType, reward.objectId, reward.num, winPoint >= reward.winPoint, cardMstModelList, itemMstModelList);
                row.gameObject.SetActive(true);
            }
        }
    }
}

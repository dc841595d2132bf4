/*
 * Shows the main battle rewards in rows already placed under parent. SetData stores the array and
 * turns null into an empty one. SetScrollView pairs each row with the reward at the row's sibling
 * index, hides rows past the end of the array, and fills the others with a win or loss label and
 * the reward. SetData must run first, and rewards beyond the row count are not shown.
 */
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.Net.Http.GvgEvent;
using Aries.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Main battle rewards of the reward screen: the row at sibling index n shows reward n with
    /// its result (win or loss); extra rows are hidden.
    /// </summary>
    public class GvgEventMainbattleScrollView : MonoBehaviour
    {
        const string winStr = "勝利報酬";
        const string loseStr = "敗北報酬";

        [SerializeField]
        Transform parent;

        GvgEventMainbattleRewardDataRecord[] rewardList;

        public void SetData(GvgEventMainbattleRewardDataRecord[] rewardList)
        {
            this.rewardList = rewardList ?? new GvgEventMainbattleRewardDataRecord[0];
        }

        public void SetScrollView()
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var itemMstModelList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
            foreach (Transform row in parent)
            {
                // The row's position among its siblings picks the reward, so the third child shows
                // reward 2.
                int index = row.GetSiblingIndex();
                if (index >= rewardList.Length)
                {
                    row.gameObject.SetActive(false);
                    continue;
                }
                var reward = rewardList[index];
                // Result 1 gets the win label and any other value gets the loss label. achieved is
                // always false here.
                row.GetComponent<GvgEventRewardRowParts>().SetView(reward.result == 1 ? winStr : loseStr,
                    reward.objectType, reward.objectId, reward.num, false, cardMstModelList, itemMstModelList);
                row.gameObject.SetActive(true);
            }
        }
    }
}

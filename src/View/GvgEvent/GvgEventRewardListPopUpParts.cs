using Alice.Model.GvgEventReward;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Reward list popup with one tab per reward type (win point, ranking, final battle): SetUI
    /// lights the chosen tab and shows its list.
    /// </summary>
    public class GvgEventRewardListPopUpParts : PopupView
    {
        [SerializeField]
        GvgEventRewardTabMenuParts gvgEventRewardTabMenuParts;

        /// <summary>
        /// One list view per reward type, in enum order.
        /// </summary>
        [SerializeField]
        GameObject[] rewardListViewList;

        public void SetUI(GvgEventRewardModel.GvgEventRewardType gvgEventRewardType)
        {
            if (gvgEventRewardTabMenuParts != null)
            {
                gvgEventRewardTabMenuParts.SwitchRankTab(gvgEventRewardType);
            }
            if (rewardListViewList == null)
            {
                return;
            }
            for (int i = 0; i < rewardListViewList.Length; i++)
            {
                rewardListViewList[i].SetActive(i == (int)gvgEventRewardType);
            }
        }
    }
}

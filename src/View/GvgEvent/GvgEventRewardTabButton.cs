/*
 * Tab button of the reward list popup. Execute passes the reward type and popup parts set in the
 * inspector to the handler's tab-switch method, so tab instances differ only in those two
 * serialized fields.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.GvgEvent;
using Alice.Model.GvgEventReward;

namespace Alice.View.GvgEvent
{
    public class GvgEventRewardTabButton : BaseButton<IGvgEventRewardListEventHandler>
    {
        [SerializeField]
        GvgEventRewardModel.GvgEventRewardType GvgEventRewardType;

        [SerializeField]
        GvgEventRewardListPopUpParts GvgEventRewardListPopUpParts;

        public override void Execute(IGvgEventRewardListEventHandler controller)
        {
            controller.OnClickRewardTabSwitchViewButton(GvgEventRewardType, GvgEventRewardListPopUpParts);       
        }
    }
}

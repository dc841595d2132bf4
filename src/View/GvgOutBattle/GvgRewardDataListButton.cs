/*
 * A button that, when executed, asks the result-screen handler to react to the reward button being
 * clicked; it passes no arguments and keeps no state.
 */
using Alice.Config.Guild;
using Alice.Data.GvgOutBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.EventHandler.Header;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgRewardDataListButton : BaseButton<IGvgResultOutBattleEventHandler>
    {

        #region 功能

        public override void Execute(IGvgResultOutBattleEventHandler controller)
        {
            controller.OnGvgRewardButtonClicked();
        }

        #endregion
    }
}

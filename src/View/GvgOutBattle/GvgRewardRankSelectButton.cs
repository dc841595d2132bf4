/*
 * A button that asks the reward handler to open the rank selection popup; it carries no data.
 */
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgRewardRankSelectButton : BaseButton<IGvgRewardEventHandler>
    {
        #region メソッド

        public override void Execute(IGvgRewardEventHandler controller)
        {
            controller.OnShowRankSelectionPopup();
        }

        #endregion
    }
}

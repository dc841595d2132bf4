/*
 * Holds a gvg data id set through SetGvgDataId and hands it to the result handler's battle history
 * click method when the button executes.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.Util;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgHistoryButton : BaseButton<IGvgResultOutBattleEventHandler>
    {
        private int gvgDataId;

        public void SetGvgDataId(int gvgDataId)
        {
            this.gvgDataId = gvgDataId;
        }

        public override void Execute(IGvgResultOutBattleEventHandler controller)
        {
            // No range check here, so the default 0 is passed on if the setter was never called.
            controller.OnBattleHistoryButtonClicked(gvgDataId);
        }
    }
}

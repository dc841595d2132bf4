/*
 * Button whose SetData stores an active flag and a gvg data id. Executing passes both unchanged to
 * the top handler's result detail click method, which decides what an inactive button does.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.Util;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgResultDetailButton : BaseButton<IGvgTopOutBattleEventHandler>
    {
        private bool isActiveButton;
        private int  gvgDataId;
        public void SetData(bool isActiveButton,int gvgDataId)
        {
            this.isActiveButton = isActiveButton;
            this.gvgDataId = gvgDataId;
        }
        public override void Execute(IGvgTopOutBattleEventHandler controller)
        {
             controller.OnGvgResultDetailButtonClicked(isActiveButton,gvgDataId);
        }
    }
}

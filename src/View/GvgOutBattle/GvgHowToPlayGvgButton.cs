/*
 * Button with no state that, when executed, calls the top handler's how-to-play click method.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.Util;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgHowToPlayGvgButton : BaseButton<IGvgTopOutBattleEventHandler>
    {
        public override void Execute(IGvgTopOutBattleEventHandler controller)
        {
            controller.OnHowToPlayButtonClicked();
        }
    }
}

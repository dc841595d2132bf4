/*
 * Button with no stored state that, when executed, tells the result handler its ranking list
 * button was clicked.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.Util;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgRankingListButton : BaseButton<IGvgResultOutBattleEventHandler>
    {
        public override void Execute(IGvgResultOutBattleEventHandler controller)
        {
            controller.OnGvgRankingListButtonClicked();
        }
    }
}

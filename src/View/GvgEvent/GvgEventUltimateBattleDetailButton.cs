/*
 * Button that, when executed with the event handler, forwards the press to the final-battle detail
 * click callback.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// 本戦ギルドランキング確認ボタン
    /// </summary>
    public class GvgEventUltimateBattleDetailButton : BaseButton<IGvgEventEventHandler>
    {
        public override void Execute(IGvgEventEventHandler controller)
        {
            controller.OnUltimateBattleDetailButtonClicked();
        }
    }
}

/*
 * Rule button whose Execute forwards the click to the event handler's OnRuleButtonClicked.
 */
using Alice.Data.Gvg;
using Alice.View.Common;
using Alice.EventHandler.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventRuleButton : BaseButton<IGvgEventEventHandler>
    {
        public override void Execute(IGvgEventEventHandler controller)
        {
            controller.OnRuleButtonClicked();
        }
    }
}

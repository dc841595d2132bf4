/*
 * Button that tells the present box handler the history transition was clicked.
 */
using Alice.EventHandler.PresentBox;
using Alice.View.Common;

namespace Alice.View.PresentBox
{
    public class PresentBoxHistoryTransitionButton : BaseButton<IPresentBoxEventHandler>
    {
        public override void Execute(IPresentBoxEventHandler controller) {
            controller.OnHistoryTransitionButtonClick();
        }
    }

}

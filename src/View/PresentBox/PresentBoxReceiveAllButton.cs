/*
 * Button that sends the receive-all request to the present box handler.
 */
using Alice.EventHandler.PresentBox;
using Alice.View.Common;

namespace Alice.View.PresentBox
{
    public class PresentBoxReceiveAllButton : BaseButton<IPresentBoxEventHandler>
    {
        public override void Execute(IPresentBoxEventHandler controller)
        {
            controller.OnReceiveAllPresentButtonClick();
        }
    }
}

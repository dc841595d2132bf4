/*
 * Click handler for the clean result screen's end button. It disables its own Button component so
 * that later clicks stop reaching it, then reports the end to the controller.
 */
using Alice.View.Common;

namespace Alice.View.Clean
{
    public class ResultEndButton : BaseButton<Alice.EventHandler.Clean.ICleanUiEventHandler>
    {
        public override void Execute(EventHandler.Clean.ICleanUiEventHandler controller)
        {
            GetComponent<UnityEngine.UI.Button>().enabled = false;
            controller.OnClickCleanEnd();
        }
    }
}

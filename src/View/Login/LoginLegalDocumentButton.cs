/*
 * A login screen button that, through BaseButton, passes its click to the support handler's
 * OnLegalDocumentButtonClick callback.
 */
using Alice.EventHandler.Login;
using Alice.View.Common;
using Alice.Controller.Login;

namespace Alice.View.Login
{
    public class LoginLegalDocumentButton : BaseButton<ISupportEventHandler>
    {
        public override void Execute(ISupportEventHandler controller)
        {
            controller.OnLegalDocumentButtonClick();
        }
    }
}

/*
 * A button that, through BaseButton, passes its click to the support handler's
 * OnLegalDocumentAgree.
 */
using Alice.View.Common;
using Alice.EventHandler.Login;

namespace Alice.View.Login
{
    public class LoginLegalDocumentAgreeButton : BaseButton<ISupportEventHandler>
    {
        public override void Execute(ISupportEventHandler controller)
        {
            controller.OnLegalDocumentAgree();
        }
    }
}

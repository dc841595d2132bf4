/*
 * Handles a tap on the login button. Nothing happens until the login menu's maintenance flag is
 * set. After that, an empty stored UUID starts the SDK login; otherwise the footer switches to
 * Mypage and the controller is asked to transition to the Mypage scene.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Net.Http.Common;
using Alice.View.Common;
using DG.Tweening;

namespace AG.Controller.button
{
    class LoginButton : BaseButton<ITransitionSceneStartEventHandler>
    {
        public LoginButton()
        {

        }

        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            // Returns at once while LoginMenuController.checkedMaintenance is false, so taps
            // before that point are dropped.
            if (!Alice.Controller.Login.LoginMenuController.checkedMaintenance)
            {
                return;
            }

			// A null or empty UUID goes through SDK login instead of the scene change.
			if (string.IsNullOrEmpty(Aries.Http.TelvonexUserInfo.UUID))
			{
				SDKMgr.Instance.login();
			}
			else
			{
				RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.UpdateFooter("Mypage");
				controller.OnTransitionSceneStart("Mypage", true);
			}
        }
    }
}

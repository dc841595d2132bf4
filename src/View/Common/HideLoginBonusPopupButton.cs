/*
 * Button on a login bonus popup that, when executed, asks the login bonus handler to hide its
 * serialized popup and passes along the callback last stored by SetAction.
 */
using System;
using Alice.Controller.Common;
using Alice.EventHandler.MyPage;
using UnityEngine;

namespace Alice.View.Common
{
	public class HideLoginBonusPopupButton : BaseButton<ILoginBonusEventHandler>
	{
        [SerializeField]
        private PopupView popupView;
		private Action action;

        public void SetAction(Action action)
        {
            this.action = action;
        }

        /// <summary>
        /// Captures objectId in a closure, so the stored parameterless callback hands it to action
        /// when invoked.
        /// </summary>
        public void SetAction(int objectId, Action<int> action)
        {
            this.action = () => action(objectId);
        }

        public override void Execute(ILoginBonusEventHandler controller)
        {
            controller.OnHideLoginBonusPopup(popupView, action);
        }
	}
}

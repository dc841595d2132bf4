using System;
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Closes its popup through the controller; the action set by SetAction runs when the popup
	/// has closed.
	/// </summary>
	public class HidePagePopupButton : BaseButton<IPopupHideEventHandler>
	{
		[SerializeField]
		private PopupView popupView;
		private Action action;

		public void SetAction(Action action)
		{
			this.action = action;
		}

		public override void Execute(IPopupHideEventHandler controller)
		{
			// A button placed without a popup closes the popup it sits in.
			if (popupView == null)
			{
				popupView = GetComponentInParent<PopupView>();
			}
			controller.OnHidePopup(popupView, action);
		}
	}
}

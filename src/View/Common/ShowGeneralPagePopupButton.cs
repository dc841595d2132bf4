using System;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.View.Common.Popup;
using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Opens the general question popup with the message given to Init; its OK and cancel
	/// buttons call back with the value given to Init.
	/// </summary>
	public class ShowGeneralPagePopupButton : BaseButton<IPopupShowEventHandler>
	{
		[SerializeField]
		protected string pagePopUpName = BaseController.CommonQuestionPopupName;

		private string message;
		private int value;
		private Action<int> okAction;
		private Action<int> cancelAction;

		public void Init(string message, int value, Action<int> okAction, Action<int> cancelAction = null)
		{
			this.message = message;
			this.value = value;
			this.okAction = okAction;
			this.cancelAction = cancelAction;
		}

		public override void Execute(IPopupShowEventHandler controller)
		{
			GeneralPopupView.InitData data = new GeneralPopupView.InitData(
				message,
				() => { if (okAction != null) okAction(value); },
				() => { if (cancelAction != null) cancelAction(value); });
			controller.OnShowPopup(pagePopUpName, data, null);
		}
	}
}

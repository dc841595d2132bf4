using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common.Popup
{
	/// <summary>
	/// The common message popup (CommonOKPopup, CommonQuestionPopup): a message, an OK button and,
	/// on the question popup, a cancel button.
	/// </summary>
	public class GeneralPopupView : PopupView
	{
		/// <summary>
		/// 初期化用のデータ構造体
		/// </summary>
		public class InitData
		{
			public string message;			// 表示する文言
			public Action okAct;			// OKボタンが押された時に呼ばれる
			public Action cancelAct;		// キャンセルボタンが押された時に呼ばれる

			public InitData(string message, Action okAct = null, Action cancelAct = null)
			{
				this.message = message;
				this.okAct = okAct;
				this.cancelAct = cancelAct;
			}
		}

		[SerializeField] private Text messageText;
		[SerializeField] private HidePagePopupButton okBtn;
		[SerializeField] private HidePagePopupButton cancelBtn;

		private InitData initData;

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			initData = data as InitData;
			if (initData != null)
			{
				messageText.text = initData.message;
				// The buttons always get the data's actions, so a reused popup does not keep the
				// previous ones.
				if (okBtn != null)
				{
					okBtn.SetAction(initData.okAct);
				}
				if (cancelBtn != null)
				{
					cancelBtn.SetAction(initData.cancelAct);
				}
			}

			base.Show(container, data, action);
		}
	}
}

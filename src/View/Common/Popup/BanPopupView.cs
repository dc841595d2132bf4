/*
 * Shows the ban notice, choosing the permanent or the temporary text from an InitData, wiring the
 * optional OK action and hiding the event mask before the base popup display.
 */
using Alice.EventHandler.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Common.Popup
{
	public class BanPopupView : PopupView
	{
		/// <summary>
		/// 初期化用のデータ構造体
		/// </summary>
		public class InitData
		{
			public bool permanentBan; // 永久BANフラグ
			public System.Action okAct; // OKボタンが押された時に呼ばれる

			public InitData(bool permanentBan, System.Action okAct = null)
			{
				this.permanentBan = permanentBan;
                this.okAct = okAct;
			}
		}

		[SerializeField] private Text permanentBanText;
		[SerializeField] private Text nonPermanentBanText;
        [SerializeField] private HidePagePopupButton okBtn;

		private InitData initData;

		/// <summary>
		/// 表示する
		/// </summary>
		public override void Show<T>(Transform container, T data, System.Action action)
        {
			// With null data nothing is shown and base.Show is not called.
			if (data == null)
			{
				return;
			}

			// The as cast yields null for any other type, so callers must pass an InitData.
			initData = data as InitData;

			// OKボタンの設定
            if (ReferenceEquals(initData.okAct, null) == false
                && ReferenceEquals(okBtn, null) == false)
            {
                // Without an okAct, the button keeps whatever action it already had.
                okBtn.SetAction(initData.okAct);
            }

			// BANテキスト表示
			permanentBanText.gameObject.SetActive(initData.permanentBan);
			nonPermanentBanText.gameObject.SetActive(initData.permanentBan == false);

			// イベントマスク隠す
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAll();

			base.Show(container, data, action);
		}
	}
}

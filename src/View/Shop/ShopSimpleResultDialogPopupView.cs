/*
 * Shows the message from a ShopSimpleResultDialogData and then opens the popup through
 * PopupView.Show; any other data type makes the cast null and the message assignment throw.
 */
using Alice.View.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    /// <summary>
    /// ショップシンプル結果ダイアログ
    /// </summary>
    public class ShopSimpleResultDialogPopupView : PopupView
	{
		/// <summary>
		/// 表示するメッセージテキスト
		/// </summary>
		public Text messageText;

		public override void Show<T>(Transform container, T data, Action action = null)
        {
            ShopSimpleResultDialogData castData = data as ShopSimpleResultDialogData;
			messageText.text = castData.message;

			base.Show(container, action);
        }
    }
}

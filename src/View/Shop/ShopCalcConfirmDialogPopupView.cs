/*
 * Fills the shop confirm dialog from a ShopCalcConfirmDialogData and then opens it through
 * PopupView.Show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Shop
{
    /// <summary>
    /// ショップ計算確認ダイアログ
    /// </summary>
    public class ShopCalcConfirmDialogPopupView : PopupView
	{
		/// <summary>
		/// 表示するメッセージテキスト
		/// </summary>
		public Text messageText;

		/// <summary>
		/// コインのアイコン画像
		/// </summary>
		public Image iconCoinImage;

		/// <summary>
		/// マネーのアイコン画像
		/// </summary>
		public Image iconMoneyImage;

		/// <summary>
		/// 計算前の数値のテキスト
		/// </summary>
		public Text beforeNumText;

		/// <summary>
		/// 計算後の数値のテキスト
		/// </summary>
		public Text afterNumText;

		/// <summary>
		/// 「はい」が押された時のコールバック
		/// </summary>
		public Action<GameObject> yesAction;

		public override void Show<T>(Transform container, T data, Action action = null)
        {
            // The as-cast gives null for any other data type, and the lines below then throw
            // NullReferenceException.
            ShopCalcConfirmDialogData castData = data as ShopCalcConfirmDialogData;

			// An iconType that matches neither value hides both icons.
			iconCoinImage.gameObject.SetActive(castData.iconType == ShopCalcConfirmDialogData.IconType.Coin);
			iconMoneyImage.gameObject.SetActive(castData.iconType == ShopCalcConfirmDialogData.IconType.Money);

			messageText.text = castData.message;
			// The n0 format adds group separators and no decimals for the current culture; for
			// example, 12345 becomes 12,345.
			beforeNumText.text = castData.beforeNum.ToString("n0");
			afterNumText.text = castData.afterNum.ToString("n0");
			// The callback is added with +=, so showing the same instance twice leaves both
			// callbacks attached.
			yesAction += castData.yesAction;

			base.Show(container, action);
        }
    }
}

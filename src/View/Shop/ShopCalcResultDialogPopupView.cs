/*
 * Fills the shop result dialog from a ShopCalcResultDialogData and then opens it through
 * PopupView.Show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Shop
{
    /// <summary>
    /// ショップ計算結果ダイアログ
    /// </summary>
    public class ShopCalcResultDialogPopupView : PopupView
	{
		/// <summary>
		/// 表示するメッセージテキスト
		/// </summary>
		public Text messageText;

		/// <summary>
		/// カードのアイコン画像
		/// </summary>
		public Image iconCardImage;

		/// <summary>
		/// ルームのアイコン画像
		/// </summary>
		public Image iconRoomImage;

		/// <summary>
		/// 計算前の数値のテキスト
		/// </summary>
		public Text beforeNumText;

		/// <summary>
		/// 計算後の数値のテキスト
		/// </summary>
		public Text afterNumText;

        /// <summary>
        /// 「確定」が押された時のコールバック
        /// </summary>
        public Action<GameObject> okAction;

		public override void Show<T>(Transform container, T data, Action action = null)
        {
            // The as-cast gives null for any other data type, and the lines below then throw
            // NullReferenceException.
            ShopCalcResultDialogData castData = data as ShopCalcResultDialogData;

			// An iconType that matches neither value hides both icons.
			iconCardImage.gameObject.SetActive(castData.iconType == ShopCalcResultDialogData.IconType.Card);
			iconRoomImage.gameObject.SetActive(castData.iconType == ShopCalcResultDialogData.IconType.Room);

			messageText.text = castData.message;
			// The n0 format adds group separators and no decimals for the current culture; for
			// example, 2500 becomes 2,500.
			beforeNumText.text = castData.beforeNum.ToString("n0");
			afterNumText.text = castData.afterNum.ToString("n0");
			// The callback is added with +=, so showing the same instance twice leaves both
			// callbacks attached.
			okAction += castData.okAction;

			base.Show(container, action);
        }
    }
}

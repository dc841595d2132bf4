/*
 * Holds what the shop confirm dialog shows: a message, which icon to display, the numbers before
 * and after, and the callback for the yes button. IconType starts at 1, so a value of 0 matches
 * neither Coin nor Money.
 */
using System;
using UnityEngine;

namespace Alice.View.Shop
{
    /// <summary>
    /// ショップ計算確認ダイアログに表示するデータ
    /// </summary>
    public class ShopCalcConfirmDialogData
    {
        /// <summary>
        /// アイコン種別
        /// </summary>
        public enum IconType
        {
            /// <summary>
            /// コイン
            /// </summary>
            Coin = 1,

            /// <summary>
            /// マネー
            /// </summary>
            Money
        }

		public string message;
		public IconType iconType;
		public int beforeNum;
		public int afterNum;
        public Action<GameObject> yesAction;

		public ShopCalcConfirmDialogData(string message, IconType iconType, int beforeNum, int afterNum, Action<GameObject> yesAction)
		{
			this.message = message;
			this.iconType = iconType;
			this.beforeNum = beforeNum;
			this.afterNum = afterNum;
			this.yesAction = yesAction;
		}
	}
}

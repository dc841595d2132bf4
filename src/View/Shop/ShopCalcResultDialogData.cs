/*
 * Holds what the shop result dialog shows: a message, which icon to display, the numbers before
 * and after, and the callback for the confirm button. IconType starts at 1, so a value of 0
 * matches neither Card nor Room.
 */
using System;
using UnityEngine;

namespace Alice.View.Shop
{
    /// <summary>
    /// ショップ計算結果ダイアログに表示するデータ
    /// </summary>
    public class ShopCalcResultDialogData
    {
        /// <summary>
        /// アイコン種別
        /// </summary>
        public enum IconType
        {
            /// <summary>
            /// カード
            /// </summary>
            Card = 1,

            /// <summary>
            /// ルーム
            /// </summary>
            Room
        }

		public string message;
		public IconType iconType;
		public int beforeNum;
		public int afterNum;
        public Action<GameObject> okAction;

		public ShopCalcResultDialogData(string message, IconType iconType, int beforeNum, int afterNum, Action<GameObject> okAction)
		{
			this.message = message;
			this.iconType = iconType;
			this.beforeNum = beforeNum;
			this.afterNum = afterNum;
			this.okAction = okAction;
		}
	}
}

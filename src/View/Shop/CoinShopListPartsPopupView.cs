/*
 * Popup view whose Show ignores the data argument and passes only the container and completion
 * action to PopupView.Show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Shop;

namespace Alice.View.Shop
{
    /// <summary>
    /// ゲートポータルでしか使用していない
    /// ショップ2.0から使用
    /// </summary>
    public class CoinShopListPartsPopupView : PopupView
    {
		public override void Show<T>(Transform container, T data, Action action = null)
        {
            base.Show(container, action);
        }
    }
}

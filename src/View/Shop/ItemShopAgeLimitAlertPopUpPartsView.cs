/*
 * Shows a purchase-alert popup. On the alert-off action, it sends the inverse of its toggle to the
 * coin API's purchase alert setting.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.View.Common;
using Alice.Net.Http.Coin;
using RenvaNix.Core.Common;


namespace Alice.View.Shop
{
    public class ItemShopAgeLimitAlertPopUpPartsView : PopupView
    {
        [SerializeField]
        private Toggle IsSetAlert = null;

        private static Action fpc;


        public class InitialData
        {   
            public InitialData(){}
        }


        /// <summary>
        /// The data argument is ignored; the popup opens as it is.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            base.Show(container, action);
        }

        public void OnAlertOffClick()
        {
            var callback = new Action(() =>
            {
            });

            // The toggle is inverted, so a checked toggle sends false. The callback does nothing.
            SingletonMonoBehaviour<CoinApi>.Instance.UpdatePurchaseAlertSetting(!IsSetAlert.isOn, callback);
        }


    }
}

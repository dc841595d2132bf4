/*
 * Popup showing crystal balances before and after a purchase. Show requires InitialData, writes
 * both balances with thousands separators and then calls the base PopupView.Show; any other data
 * type returns without showing.
 */
using System;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalResultView : Alice.View.Common.PopupView
    {
        [SerializeField]
        private Text beforeRemainCoinText;

        [SerializeField]
        private Text afterRemainCoinText;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            // "#,0" groups digits and shows no decimals, e.g. 12345 becomes 12,345 under a culture
            // that groups with commas.
            beforeRemainCoinText.text = initialData.beforeBalance.ToString("#,0");
            afterRemainCoinText.text = initialData.afterBalance.ToString("#,0");

            base.Show(container, action);
        }

        public class InitialData
        {
            public int beforeBalance;
            public int afterBalance;

            public InitialData(int beforeBalance, int afterBalance)
            {
                this.beforeBalance = beforeBalance;
                this.afterBalance = afterBalance;
            }
        }
    }
}

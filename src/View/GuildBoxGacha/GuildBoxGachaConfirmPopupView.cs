/*
 * Shows a popup that either asks the player to confirm a guild box gacha draw or reports that the
 * held amount is too low. Show reads an InitialData carrying the price and the held count
 * (bloodCount). It switches between the confirm and error panels and their buttons, fills in the
 * numbers, then hands off to PopupView's DoShow. Build an InitialData before calling Show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Config;
using Alice.Data.Card;

namespace Alice.View.GuildBoxGacha
{
    public class GuildBoxGachaConfirmPopupView : PopupView
    {
        [SerializeField]
        GameObject guildBoxGachaError;
        [SerializeField]
        GameObject guildBoxGachaConfirm;
        [SerializeField]
        Text        bloodBeforeText;
        [SerializeField]
        Text        bloodAfterText;
        [SerializeField]
        Text        bloodCountText;
        [SerializeField]
        Text        gachaConfirmPopupLabelText;

        [SerializeField]
        GameObject cancelButton;
        [SerializeField]
        GameObject oKButton;
        [SerializeField]
        GameObject errorButton;

        private InitialData  initData;

        override public void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns before DoShow, so the popup is neither filled nor shown.
            if (data == null)
            {
                return;
            }

            this.initData = data as InitialData;

            // The test is strictly less-than, so equal counts take the confirm branch. For
            // example, bloodCount 300 with gachaPrice 500 shows the error panel with only the
            // error button.
            if (this.initData.bloodCount < this.initData.gachaPrice)
            {
                this.guildBoxGachaError.SetActive(true);
                this.guildBoxGachaConfirm.SetActive(false);

                this.cancelButton.SetActive(false);
                this.oKButton.SetActive(false);
                this.errorButton.SetActive(true);

                // The error panel shows only the held count. The "#,0" format groups thousands, so
                // 12345 prints as 12,345.
                this.bloodCountText.text = this.initData.bloodCount.ToString("#,0");
            }
            else
            {
                this.guildBoxGachaError.SetActive(false);
                this.guildBoxGachaConfirm.SetActive(true);

                this.cancelButton.SetActive(true);
                this.oKButton.SetActive(true);
                this.errorButton.SetActive(false);

                this.gachaConfirmPopupLabelText.text = "要消費" + this.initData.gachaPrice + "個眾角色之血\n進行轉蛋嗎？";
                this.bloodBeforeText.text = this.initData.bloodCount.ToString("#,0");
                // The after value is bloodCount minus gachaPrice, so 1200 and 500 give 700. The
                // branch condition means bloodCount is at least gachaPrice here.
                this.bloodAfterText.text =  (this.initData.bloodCount - this.initData.gachaPrice).ToString("#,0");
            }

            this.DoShow(container, action);
        }

        /// <summary>
        /// Carries the two ints that Show reads. The constructor sets both.
        /// </summary>
        public class InitialData
        {
            public int      gachaPrice;
            public int      bloodCount;

            public InitialData(int gachaPriceInt , int bloodCountInt)
            {
                this.gachaPrice = gachaPriceInt;
                this.bloodCount = bloodCountInt;
            }
        }
    }
}

/*
 * Keeps a birthday and a minor flag set by the age confirmation popup, and hands both to the shop
 * handler together with the configured popup.
 */
using System;
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Shop;

namespace Alice.View.Shop
{
    public class BirthdayConfirmOkButton : BaseButton<IItemShopCrystalEventHandler>
    {
        [SerializeField]
        private PopupView popupView = null;
        /// <summary>
        /// These hold their default values (a default DateTime and false) until SetData runs.
        /// </summary>
        private DateTime birthday;
        private bool isMinor;

        // 事前に誕生日を保存しておく
        public void SetData(DateTime birthday, bool isMinor)
        {
            this.birthday = birthday;
            this.isMinor = isMinor;
        }

        public override void Execute(IItemShopCrystalEventHandler controller)
        {
            // The handler receives the same birthday the confirmation popup displayed, because
            // that popup calls SetData with it.
            controller.OnBirthdayConfirmOkButton(this.birthday, this.isMinor, this.popupView);
        }
    }
}

/*
 * Declares the crystal purchase flow's calls: product click, birthday entry, birthday
 * confirmation, parental consent, purchase limit warning and final purchase confirmation. Every
 * call except the product click passes the PopupView it came from. Birthday entry arrives as three
 * raw strings for year, month and day, while confirmation already carries a parsed DateTime and a
 * minor flag.
 */
using System;
using QuaviNex;
using UnityEngine.EventSystems;
using Alice.View.Common;

namespace Alice.EventHandler.Shop
{
    public interface IItemShopCrystalEventHandler : IEventSystemHandler
    {

        /// <summary>
        /// 生年月日入力画面のOKボタンクリック時の挙動
        /// </summary>
        void OnBirthdayInputOk(string year, string month, string date, PopupView popupView);

        /// <summary>
        /// 購入画面のOKボタンクリック時の挙動
        /// </summary>
        void OnBirthdayConfirmOkButton(DateTime birthday, bool isMinor, PopupView popupView);

        /// <summary>
        /// 購入決定画面のOKボタンクリック時の挙動
        /// </summary>
        void OnPurchaseConfirmOkButton(PopupView popupView);

        /// <summary>
        /// 保護者の同意画面のOKボタンクリック時の挙動
        /// </summary>
        void OnParentalConsentOkButton(PopupView popupView);

        /// <summary>
        /// 購入上限警告のOKボタンクリック時の挙動
        /// </summary>
        void OnOverPurchaseAlertOkButton(bool check, PopupView popupView);

        /// <summary>
        /// クリスタル購入ボタンをクリックした時の挙動
        /// </summary>
        void OnClickProduct(Product product);
    }
}

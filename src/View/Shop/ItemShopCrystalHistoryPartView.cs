/*
 * Single row of the crystal history list. SetData turns a Transaction into a date and time label,
 * a title with bracketed text removed, and signed paid and free amounts. Reset blanks all four
 * texts.
 */
using System;
using System.Text.RegularExpressions;
using EnhancedUI.EnhancedScroller;
using QuaviNex;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalHistoryPartView : EnhancedScrollerCellView
    {
        [SerializeField]
        private Text coinHistoryItemDateText;

        [SerializeField]
        private Text coinHistoryItemTitleText;

        [SerializeField]
        private Text coinHistoryItemCoinText;

        [SerializeField]
        private Text coinHistoryItemFreeCoinText;

        public void SetData(Transaction transaction)
        {
            string dateStr, timeStr;
            DateTime dateTime;

            // The transaction date goes through DateTime.Parse and is split into a yyyy/MM/dd line
            // and an H:mm line; a string it cannot parse throws.
            dateTime = DateTime.Parse(transaction.getDate());
            dateStr = dateTime.ToString("yyyy/MM/dd");
            timeStr = DateTime.Parse(transaction.getDate()).ToString("H:mm");

            coinHistoryItemDateText.text = dateStr + Environment.NewLine + timeStr;

            var reason = transaction.getReason().Replace(Environment.NewLine, string.Empty);
            // Line breaks are removed first, then each ASCII or full-width parenthesized span is
            // deleted lazily, so "Pack (bonus)" becomes "Pack ".
            coinHistoryItemTitleText.text = Regex.Replace(reason, @"[\(\（].+?[\)\）]", string.Empty, RegexOptions.Singleline);
            coinHistoryItemCoinText.text = AddPlusOrMinus(transaction.getType(), transaction.getCharge().ToString("#,0"));
            coinHistoryItemFreeCoinText.text = AddPlusOrMinus(transaction.getType(), transaction.getFree().ToString("#,0"));
        }

        public void Reset()
        {
            coinHistoryItemDateText.text = string.Empty;
            coinHistoryItemTitleText.text = string.Empty;
            coinHistoryItemCoinText.text = string.Empty;
            coinHistoryItemFreeCoinText.text = string.Empty;
        }

        private string AddPlusOrMinus(int type, string amountText)
        {
            // A zero amount stays unsigned; otherwise type 1 gets no prefix and every other type
            // gets a plus, e.g. type 2 with 1,000 gives +1,000.
            if (amountText.Equals("0")) return amountText;

            string returnValue = "+";
            if (type == 1) returnValue = string.Empty;
            else if (type == 2) returnValue = "+";
            else if (type == 3) returnValue = "+";

            return returnValue + amountText;
        }
    }
}

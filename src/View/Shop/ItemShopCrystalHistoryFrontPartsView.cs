/*
 * Footer of the crystal history screen. It shows the one-based page number, toggles the back and
 * next pager buttons and prints the paid and free coin balances. Reset returns it to page 0 with
 * dash placeholders, while SetEmptyPage hides both pager buttons and shows a dash instead of a
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Shop
{
    public class ItemShopCrystalHistoryFrontPartsView : MonoBehaviour
    {
        [SerializeField]
        private GameObject pagerBackButton;

        [SerializeField]
        private GameObject pagerNextButton;

        [SerializeField]
        private Text pagerText;

        [SerializeField]
        private Text footerCoinBalanceText;

        [SerializeField]
        private Text footerFreeCoinBalanceText;

        public void Reset()
        {
            SetPage(0, false);
            footerCoinBalanceText.text = "-";
            footerFreeCoinBalanceText.text = "-";
        }

        public void SetPage(int pageNo, bool hasMore)
        {
            // Page numbers are zero-based: back appears only after the first page, and the label
            // adds one, so pageNo 2 shows "3".
            pagerBackButton.gameObject.SetActive(pageNo > 0);
            pagerNextButton.gameObject.SetActive(hasMore);

            pagerText.text = string.Format("{0}", pageNo + 1);
        }

        public void SetCoinBalance(int balance)
        {
            footerCoinBalanceText.text = balance.ToString("#,0");
        }

        public void SetFreeCoinBalance(int balance)
        {
            footerFreeCoinBalanceText.text = balance.ToString("#,0");
        }

        public void SetEmptyPage()
        {
            pagerBackButton.gameObject.SetActive(false);
            pagerNextButton.gameObject.SetActive(false);

            pagerText.text = string.Format("{0}", "-");
        }
    }
}

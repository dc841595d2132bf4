/*
 * Drives the sale footer: the sell button, the "selected/limit" count text and the gold amount.
 * SetCardSaleFooter is the only public entry point. Start shows zero selected, zero gold and the
 * disabled sell button.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Card;
using RenvaNix.Core.Extension;
using Alice.Model.Card;
using Alice.Model;

namespace Alice.View.CardSale
{
    public class CardSaleFooterParts : MonoBehaviour
    {
		[SerializeField]
		private Text materialSelectCountValueText;
		[SerializeField]
		private CostMoneyValue acquireMoneyValue;
		[SerializeField]
		private GameObject cardSaleOnButton;
		[SerializeField]
		private GameObject cardSaleOffButton;

		private void Start ()
		{
			// The limit of 20 here is the same limit that SetCardSaleFooter passes and that
			// CardSaleMainView.GetRecommendation uses as its cap.
			SetCardSaleButton(false);
			SetSellCountValueText(0, 20);
			acquireMoneyValue.SetMoneyValueView(0);
		}

		private void SetCardSaleButton (bool isCardSale)
		{
			cardSaleOnButton.SetActive(isCardSale);
			cardSaleOffButton.SetActive(!isCardSale);
		}

		private void SetSellCountValueText (int count, int maxCount)
		{
			// The placeholders are filled in after any wrapping, so the {0} inside the
			// ViewDefine.ColorText result is still replaced. For example, 20 of 20 wraps the first
			// 20, while 5 of 20 prints plain "5/20".
			string countText = "{0}/{1}";

			if (count == maxCount) {
				countText = ViewDefine.ColorText("{0}", "B42F00") + "/{1}";
			}

			materialSelectCountValueText.text = string.Format(countText, count, maxCount);
		}

		private void SetGoldAmount ( int amount)
		{
			acquireMoneyValue.SetMoneyValueView(amount);
		}

		public void SetCardSaleFooter (int selectedCount, int goldAmount)
		{
			// Selling is offered only when at least one card is selected. Zero or a negative count
			// shows the off button.
			SetCardSaleButton(0 < selectedCount);
			SetSellCountValueText(selectedCount, 20);
			SetGoldAmount(goldAmount);
		}
	}
}

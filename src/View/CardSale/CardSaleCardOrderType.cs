/*
 * A toggle in the sort popup for the one CardOrderType set in the Inspector. SetOrderTypeButton
 * and UnSetOrderTypeButton pass that value to the shared CardSortingPopupParts. SetOn and SetOff
 * only swap which of the two button objects is visible.
 */
using Alice.Model.Card;
using Alice.View.CardMerge;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Model;

namespace Alice.View.CardSale
{
    public class CardSaleCardOrderType : MonoBehaviour
    {
		[SerializeField]
		private CardSortingPopupParts	popupParts;
		[SerializeField]
		private CardOrderType			cardOrderType;
		[SerializeField]
		private GameObject				onButton;
		[SerializeField]
		private GameObject				offButton;

		public CardOrderType GetCardOrderType()
		{
			return cardOrderType;
		}

		public void SetOrderTypeButton()
		{
			popupParts.OnSetCardOrderButton(cardOrderType);
		}

		public void UnSetOrderTypeButton()
		{
			popupParts.OnUnSetCardOrderButton(cardOrderType);
		}

		/// <summary>
		/// Each call turns on exactly one of onButton and offButton, so the two never show
		/// together.
		/// </summary>
		public void SetOn()
		{
			onButton.SetActive(true);
			offButton.SetActive(false);
		}

		public void SetOff()
		{
			onButton.SetActive(false);
			offButton.SetActive(true);
		}	
    }
}

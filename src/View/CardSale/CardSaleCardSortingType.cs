/*
 * A toggle in the sort popup for the one CardSortingType set in the Inspector.
 * SetSortingTypeButton and UnSetSortingTypeButton forward that value to the shared
 * CardSortingPopupParts. SetOn and SetOff only swap which of the two button objects is visible.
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
    public class CardSaleCardSortingType : MonoBehaviour
    {
		[SerializeField]
		private CardSortingPopupParts	popupParts;
		[SerializeField]
		private CardSortingType			cardSortingType;
		[SerializeField]
		private GameObject				onButton;
		[SerializeField]
		private GameObject				offButton;

		public CardSortingType GetCardSortingType()
		{
			return cardSortingType;
		}

		public void SetSortingTypeButton()
		{
			popupParts.OnSetCardSortButton(cardSortingType);
		}

		public void UnSetSortingTypeButton()
		{
			popupParts.OnUnSetCardSortButton(cardSortingType);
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

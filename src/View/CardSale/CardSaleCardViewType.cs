/*
 * A toggle for the one CardNumberViewType set in the Inspector. SetViewTypeButton and
 * UnSetViewTypeButton forward that value to NumberValueChangePopupParts, which decides what the
 * cards display. SetOn and SetOff only swap which of the two button objects is visible.
 */
using Alice.Controller.CardMerge;
using Alice.Model.Card;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Model;

namespace Alice.View.CardSale
{
    public class CardSaleCardViewType : MonoBehaviour
    {
		[SerializeField]
		private NumberValueChangePopupParts popupParts;
		[SerializeField]
		private CardNumberViewType	cardNumberViewType;
		[SerializeField]
		private GameObject			onButton;
		[SerializeField]
		private GameObject			offButton;

		public CardNumberViewType GetCardNumberViewType()
		{
			return cardNumberViewType;
		}

		public void SetViewTypeButton()
		{
			popupParts.OnSetNumberValueTypeButton(cardNumberViewType);
		}

		public void UnSetViewTypeButton()
		{
			popupParts.OnUnSetNumberValueTypeButton(cardNumberViewType);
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

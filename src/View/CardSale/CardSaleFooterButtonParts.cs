/*
 * Enables or disables the reset and recommend buttons by setting the Button.interactable of their
 * "on" objects. The matching "off" objects are held in fields but are not changed here.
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
    public class CardSaleFooterButtonParts : MonoBehaviour
    {
		[SerializeField]
		private GameObject cardResetOnButton;
		[SerializeField]
		private GameObject cardResetOffButton;
		[SerializeField]
		private GameObject cardRecommendOnButton;
		[SerializeField]
		private GameObject cardRecommendOffButton;

		/// <summary>
		/// The starting state has reset disabled and recommend enabled.
		/// </summary>
		private void Start () {
			SetCardResetButton(false);
			SetCardRecommendButton(true);
		}

		/// <summary>
		/// This needs a Button component on the object. Without one, GetComponent returns null and
		/// the assignment throws.
		/// </summary>
		public void SetCardResetButton(bool isActive)
		{
			cardResetOnButton.GetComponent<Button>().interactable = isActive;
		}

		public void SetCardRecommendButton(bool isActive)
		{
			cardRecommendOnButton.GetComponent<Button>().interactable = isActive;
		}
	}
}

/*
 * Drives the sale screen header: the selected category tab, the card count, the sort label, and
 * the two header toggles. It also enables or disables the number-view change button. It holds no
 * state of its own; each setter writes straight to its UI component. Start shows the Weapon tab, a
 * 0/0 count and the AvailableTime ascending sort. The rest is set by whichever component calls the
 * public methods.
 */
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.Common;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.Model;
using Alice.Model.Collection;

namespace Alice.View.CardSale
{
    public class CardSaleHeaderParts : MonoBehaviour
    {
		[SerializeField]
		private MaterialCountValue cardCountValue;
		[SerializeField]
		private Text              cardSortingValueText;
		[SerializeField]
		private CardSaleTabMenuParts cardSaleTabMenuParts;
		[SerializeField]
		private Toggle				refineButtonToggle;
		[SerializeField]
		private Toggle              numberValueChangeButtonToggle;
		[SerializeField]
		private Button             numberValueChangeButton;
		[SerializeField]
		private ButtonAnimationTrigger numberValueChangeButtonTrigger;
		[SerializeField]
		private GameObject              numberValueChangeButtonMaskObject;

		private void Start ()
		{
			SetTabButton(CollectionObjectType.Weapon);	// Default
			SetCardCountValueView(0, 0);				// Default 
			// This default sort label should match the list's actual starting order, because this
			// component only shows the label.
			SetCardSortingValueText(CardSortingType.AvailableTime, CardOrderType.Ascending);
		}

		public void SetCardSortingValueText (CardSortingType cardSortingType, CardOrderType cardOrderType)
		{
			// The order label also takes the sorting type, so the same CardOrderType can give
			// different wording for each sort key.
			cardSortingValueText.text = string.Format("{0} | {1}", CardListExtensionModel.GetCardSortingTypeString(cardSortingType), CardListExtensionModel.GetCardOrderTypeString(cardOrderType, cardSortingType));
		}


		public void SetTabButton (CollectionObjectType objectType)
		{
			cardSaleTabMenuParts.OnSetCardSaleTabButton(objectType);
		}

		public void SetCardCountValueView (int count, int max)
		{
			cardCountValue.SetMaterialCountValueView(count, max);
		}

		/// <summary>
		/// Three things change together: the click is blocked, a mask object is shown over the
		/// button, and the press animation trigger is disabled. Changing only one of them would
		/// leave a button that looks enabled but does not work, or the reverse.
		/// </summary>
		public void SetNumberValueButtonActive (bool isActive)
		{
			numberValueChangeButton.interactable = isActive;
			numberValueChangeButtonMaskObject.SetActive(!isActive);
			numberValueChangeButtonTrigger.enabled = isActive;
		}

		public void SetNumberValueButtonChecked (bool isActive)
		{
			// Setting Toggle.isOn through the property raises its onValueChanged when the value
			// changes, so listeners run just as they would on a click.
			numberValueChangeButtonToggle.isOn = isActive;
		}

		public void SetRefineButtonChecked (bool isActive)
		{
			// Setting isOn here also raises onValueChanged when the value changes.
			refineButtonToggle.isOn = isActive;
		}
	}
}

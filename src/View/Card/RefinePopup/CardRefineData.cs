/*
 * Bundles the filter model and the filter kinds to show; CardRefinePopupParts.Show expects its
 * data argument to be this type.
 */
using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
	public class CardRefineData
	{
		public CardRefineData(CardListExtensionModel cardListExtensionModel, CardRefineType []refineType)
		{
			this.cardListExtensionModel = cardListExtensionModel;
			this.refineType = refineType;
		}

		/// <summary>
		/// The card sort data.
		/// </summary>
		public CardListExtensionModel cardListExtensionModel { get; set ;}

		public CardRefineType []refineType { get; set ;}
	}
}

/*
 * Tab bar that passes the selected CollectionObjectType to every CardSaleCategoryView in its
 * array. Each view then shows itself as on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.Model;
using Alice.EventHandler.CardMerge;
using Alice.EventHandler.CardSale;
using Alice.Model.Collection;

namespace Alice.View.CardSale
{
    public class CardSaleTabMenuParts : MonoBehaviour
    {
		[SerializeField]
		private CardSaleCategoryView[] categoryViewList;

		public void OnSetCardSaleTabButton (CollectionObjectType objectType)
		{
			foreach (var category in categoryViewList) {
				category.SetCardSaleTabButton(objectType);
			}
		}
    }
}

/*
 * One category tab that holds its own CollectionObjectType from the Inspector. It shows either its
 * on or its off object, depending on whether that type matches the currently selected one.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.View.Card;
using Alice.Model.Card;
using Alice.Config;
using Alice.Model;
using Alice.View.Common;
using Alice.Model.Collection;
using Alice.EventHandler.CardSale;

namespace Alice.View.CardSale
{
	public class CardSaleCategoryView : MonoBehaviour
	{
		[SerializeField]
		private GameObject TabMenuOnButton;
		[SerializeField]
		private GameObject TabMenuOffButton;
		[SerializeField]
		private CollectionObjectType ojectType;

		public CollectionObjectType getOjectType()
		{
			return ojectType;
		}

		/// <summary>
		/// The on and off objects always take opposite states. For example, a tab stored as Weapon
		/// shows its off object when called with Protector and its on object when called with
		/// Weapon.
		/// </summary>
		public void SetCardSaleTabButton(CollectionObjectType ojectType)
		{
			bool isActive = this.ojectType == ojectType;
			TabMenuOnButton.SetActive(isActive);
			TabMenuOffButton.SetActive(!isActive);
		}
	}
}

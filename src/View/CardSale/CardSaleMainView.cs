/*
 * Backs the card sale grid. SetData stores the full card list, and SetCardDataByCardType filters
 * it by tab into cardModelList, then refines and sorts it when a CardListExtensionModel is set. As
 * the EnhancedScroller delegate, the class lays that list out five cards per 170-unit row.
 * Selection is a list of CardDataIds whose order gives each card its displayed number. This number
 * is applied when cells are built, and through SetCountValueView and UpdateVisibleArea for cells
 * already on screen. The class attaches itself as the scroller delegate only when
 * SetCardDataByCardType is called with initial set to true.
 */
using System;
using Alice.Controller.CardMerge;
using Alice.Model;
using Alice.Model.Card;
using Alice.View.Card;
using RenvaNix.Core.Extension;
using Alice.View.Common;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Alice.View.CardSale;
using Alice.EventHandler.CardSale;
using Alice.ControllerExtension.Card;
using Alice.Config;
using Alice.ControllerExtension.Character;
using Alice.Model.Collection;
using Aries.Common;

namespace Alice.View.CardSale
{
	public class CardSaleMainView : MonoBehaviour, IEnhancedScrollerDelegate
	{
		[SerializeField]
		private EnhancedScroller scroller;
		[SerializeField]
		private EnhancedScrollerCellView cardPartsList;
		[SerializeField]
		private CanvasGroup canvasGroup;
		[SerializeField]
		private CardListControllerExtension cardListControllerExtension;
		[SerializeField]
		private CharacterListControllerExtension characterListControllerExtension;
		[SerializeField]
		private GameObject noItemForSaleParts;

		/// <summary>
		/// The unfiltered list given to SetData. Every tab filter rebuilds cardModelList from this
		/// list, so refining never loses cards for good.
		/// </summary>
		private List<CardModel> rawCardModelList = new List<CardModel>();
		/// <summary>
		/// The filtered and sorted list behind the scroller. Row count, cell contents and
		/// recommendations are all read from it.
		/// </summary>
		private List<CardModel> cardModelList = new List<CardModel>();
		private List<CardView> cardViewList = new List<CardView>();
		/// <summary>
		/// Selected card ids in selection order. A card at position i shows the number i + 1.
		/// </summary>
		private List<int> cardDataIdList = new List<int>();

		private int min;
		private int max;
		private CardNumberViewType cardNumberViewType;
		/// <summary>
		/// Stays null until SetCardListExtensionModel is called. While it is null, filtering skips
		/// refining and sorting.
		/// </summary>
		private CardListExtensionModel cardListExtensionModel = null;
		private Transform childContainer;

		/// <summary>
		/// Only changes the content's VerticalLayoutGroup if one exists, so that rows are centered
		/// at the top instead of stretched to full width.
		/// </summary>
		public void SetChildObjectVerticalLayoutGroup()
		{
			var tVerticalLayoutGroup = scroller.ScrollRect.content.GetComponent<VerticalLayoutGroup>();
			if (tVerticalLayoutGroup != null)
			{
				tVerticalLayoutGroup.childForceExpandWidth = false;
				tVerticalLayoutGroup.childAlignment = TextAnchor.UpperCenter;
			}
		}

		private void Awake ()
		{
			// cardNumberViewTypeは初期値を設定しておく（
			cardNumberViewType = CardNumberViewType.Level;
		}

		/// <summary>
		/// The list is stored by reference and is not copied. It only affects the display after the
		/// next SetCardDataByCardType call.
		/// </summary>
		public void SetData (List<CardModel> rawCardModelList)
		{
			this.rawCardModelList = rawCardModelList;
			SetChildObjectVerticalLayoutGroup();
		}

		public void SetCardListExtensionModel (CardListExtensionModel cardListExtensionModel)
		{
			// The display mode is taken from the model here, so it replaces the Level default set
			// in Awake.
			this.cardListExtensionModel = cardListExtensionModel;
			this.cardNumberViewType = cardListExtensionModel.cardNumberViewType;
		}

		public List<CardModel> GetCardModel()
		{
			return cardModelList;
		}

		public void SwitchView (CardNumberViewType cardNumberViewType)
		{
			this.cardNumberViewType = cardNumberViewType;

			UpdateVisibleArea();
		}

		/// <summary>
		/// FindObjectsOfType searches every active CardView in the scene, not just the ones in this
		/// scroller. It returns null when none matches.
		/// </summary>
		public CardView GetListItemByCardDataId(int id)
		{
			return FindObjectsOfType<CardView>().FirstOrDefault(view => view.CardModel.CardDataId == id);
		}

		/// <summary>
		/// First clears the number on every CardView in the scroller, then numbers the visible,
		/// unprotected cards by their position in the list. For example, [12, 7] shows 1 on card 12
		/// and 2 on card 7. A protected or off-screen id still takes up its position, so the ids
		/// after it keep their numbers.
		/// </summary>
		public void SetCountValueView (List<int> cardDataIdList)
		{
			this.cardDataIdList = cardDataIdList;

			cardViewList = scroller.GetComponentsInChildren<CardView>().ToList();
			cardViewList.ForEach(x => {
				x.HideSelectedNumber();
			});

			cardDataIdList.For((elem, index) => {
				var id = elem;
				CardView card = GetCardSelect(id);
				if (card != null && !card.CardModel.IsProtect) {
					card.ShowSelectedNumber(index + 1);
				}
			});
		}

		/// <summary>
		/// Rebinds each visible CardView to the model with the same CardDataId in cardModelList and
		/// applies the current view type. It then drops protected ids from cardDataIdList and
		/// renumbers. That Remove changes the same list object that was given to SetCountValueView.
		/// </summary>
		public void UpdateVisibleArea ()
		{
			cardViewList = scroller.GetComponentsInChildren<CardView>().ToList();

			cardViewList.For((elem, index) => {
				cardModelList.ForEach(x => {
					if (x.CardDataId == elem.CardModel.CardDataId) {
						elem.InitializeCardSale(x);
						elem.SwitchCardStatus(cardNumberViewType);
					}
				});
				if (elem.CardModel.IsProtect) {
					cardDataIdList.Remove(elem.CardModel.CardDataId);
				}
			});

			SetCountValueView(cardDataIdList);
		}

		private CardView GetCardSelect (int cardDataId)
		{
			return cardViewList.FirstOrDefault(x => x.CardModel.CardDataId == cardDataId);
		}

		/// <summary>
		/// Five cards per row, rounded up. For example, 12 cards gives ceil(2.4) = 3 rows, and 0
		/// cards gives 0.
		/// </summary>
		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return Mathf.CeilToInt(cardModelList.Count / (5f));
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			return 170f;
		}

		/// <summary>
		/// cellIndex counts from zero, while GetColumnDataMinMax expects a row index counting from
		/// one. Recycled cells are reset before they are filled, so items from a longer earlier row
		/// do not remain. Selection numbers follow the same rule as SetCountValueView.
		/// </summary>
		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			int rowIndex = cellIndex + 1;
			int min, max;
			GetColumnDataMinMax(rowIndex, out min, out max);

			CardPartsList cardPartsList = scroller.GetCellView(this.cardPartsList) as CardPartsList;
			cardPartsList.Reset();

			for (int i = 0; i < max - min; ++i) {
				int elemIndex = min + i;
				var model = cardModelList[elemIndex];
				var columnItem = cardPartsList.SetCardModel(model, i);
				columnItem.SwitchCardStatus(cardNumberViewType);
				cardDataIdList.For((cardDataId, index) => {
					if (cardDataId == model.CardDataId && !model.IsProtect) {
						columnItem.ShowSelectedNumber(index + 1);
					}
				});
			}

			return cardPartsList;
		}

		/// <summary>
		/// Gives the half-open range [min, max) of cardModelList for a row. For example, with 12
		/// cards, row 3 gives min 10 and max 12, so the last row holds two cards.
		/// </summary>
		public void GetColumnDataMinMax(int rowIndex, out int min, out int max)
		{
			int dataCount = cardModelList.Count;

			min = (rowIndex - 1) * 5;
			max = Mathf.Min(rowIndex * 5, dataCount);
		}

		/// <summary>
		/// Always filters from rawCardModelList. If objectType matches no case, cardModelList keeps
		/// its previous contents but is still refined and sorted.
		/// </summary>
		public void FilterDataByObjectType (CollectionObjectType objectType)
		{
			switch (objectType) {
				case CollectionObjectType.Weapon:
                    cardModelList = rawCardModelList
					    .Where(x => x.CardType == CardType.Weapon)
					    .ToList();
					break;
				case CollectionObjectType.Protector:
					cardModelList = rawCardModelList
					    .Where(x => x.CardType == CardType.Protector)
					    .ToList();
					break;
				case CollectionObjectType.NightMare:
					cardModelList = rawCardModelList
					    .Where(x => x.CardType == CardType.Art)
					    .ToList();
					break;
				// The Material tab takes every card whose CardType has an integer value above 3.
				case CollectionObjectType.Material:
					cardModelList = rawCardModelList
						.Where(x => (int)x.CardType > 3)
						.ToList();
					break;
			}

			if (cardListExtensionModel != null) {
				cardModelList = cardListControllerExtension.RefineCardList(cardModelList, cardListExtensionModel);
				cardModelList = cardListControllerExtension.SortingCardModelList(cardModelList, cardListExtensionModel);
			}
		}

		/// <summary>
		/// When initial is false, ReloadData rebuilds the cells from the newly filtered list. The
		/// empty-list placeholder is updated in both cases.
		/// </summary>
		public void SetCardDataByCardType (CollectionObjectType objectType, bool initial = false)
		{
			FilterDataByObjectType(objectType);
		
			if (initial) {
				scroller.Delegate = this;
			} else {
				scroller.ReloadData();
			}

			noItemForSaleParts.SetActive(cardModelList.Count == 0);
		}

		/// <summary>
		/// Replaces the list behind the scroller as given, with no filtering, refining or sorting.
		/// </summary>
		public void UpdateData (List<CardModel> cardModelList)
		{
			this.cardModelList = cardModelList;
			scroller.ReloadData();
		}
		/// <summary>
		/// The three equipment tabs take cards that are not in a deck, are not protected and have
		/// rarity below 4, with the lowest rarity first. Material takes SellMaterial cards with the
		/// highest rarity first. OrderBy keeps the current list order for equal rarities.
		/// </summary>
		public List<int> GetRecommendation (CollectionObjectType objectType)
		{
			var originalCardModeList = cardModelList;
			List<int> recommendCardDataIdList = null;    
			if (objectType == CollectionObjectType.Weapon) {
				recommendCardDataIdList = originalCardModeList
				.Where(x => !x.IsDeck)
				.Where(x => !x.IsProtect)
				.Where(x => x.Rarity < 4)
				.OrderBy(y => y.Rarity)
				.Select(z => z.CardDataId)
				.ToList();
			} else if (objectType == CollectionObjectType.Protector) {
				recommendCardDataIdList = originalCardModeList
				   .Where(x => !x.IsDeck)
				   .Where(x => !x.IsProtect)
				   .Where(x => x.Rarity < 4)
				   .OrderBy(y => y.Rarity)
				   .Select(z => z.CardDataId)
				   .ToList();
			} else if (objectType == CollectionObjectType.NightMare) {
				recommendCardDataIdList = originalCardModeList
				   .Where(x => !x.IsDeck)
				   .Where(x => !x.IsProtect)
				   .Where(x => x.Rarity < 4)
				   .OrderBy(y => y.Rarity)
				   .Select(z => z.CardDataId)
				   .ToList();
			} else if (objectType == CollectionObjectType.Material) {
				var target = originalCardModeList
				.Where(x => x.CardDetailType == CardDetailType.SellMaterial)
				.OrderByDescending(y => y.Rarity)
				.Select(z => z.CardDataId)
				.ToList();
				recommendCardDataIdList = target.ToList();
			}

            // Capped at the first 20 ids. For example, 25 eligible cards gives the first 20, and 3
            // gives all 3.
            return recommendCardDataIdList.GetRange(0, Mathf.Min(recommendCardDataIdList.Count, 20));
		}

		/// <summary>
		/// Stops at the first card that qualifies, and returns false for an empty list.
		/// </summary>
		public bool HasOneMoreRecommendation(CollectionObjectType objectType)
		{
			if (cardModelList.Count == 0)
				return false;
			foreach (var card in cardModelList) 
			{
				if (objectType == CollectionObjectType.Weapon)
				{
					if (!card.IsDeck && !card.IsProtect && card.Rarity < 4) 
					{
							return true;
					}
				}
				else if (objectType == CollectionObjectType.Protector)
				{
                    if (!card.IsDeck && !card.IsProtect && card.Rarity < 4)
                    {
                        return true;
                    }
				}
				else if (objectType == CollectionObjectType.NightMare)
				{
					if (!card.IsDeck && !card.IsProtect && card.Rarity < 4)
					{
						return true;
					}
				}
				else if (objectType == CollectionObjectType.Material)
				{
					// For Material, a card qualifies either by being SellMaterial or by the same
					// deck, protect and rarity rule used for equipment.
					if (card.CardDetailType == CardDetailType.SellMaterial) 
					{
						return true;
					}
					if (!card.IsDeck && !card.IsProtect && card.Rarity < 4)
					{
						return true;
					}
				}
			}
			return false;
        }

		public void SetJumpDataIndex (int jumpDataIndex, bool jumpNow)
		{
			// When jumpNow is false, nothing happens. Otherwise the jump is immediate and aligns
			// the item with an offset of 0.
			if (jumpNow) {
				scroller.JumpToDataIndex(jumpDataIndex, 0f, 0f, true, EnhancedScroller.TweenType.immediate);
			}
		}

		public void SetScrollContainerEnable (bool enable)
		{
			// Only the alpha changes, so a hidden list can still take input. A missing CanvasGroup
			// makes this call do nothing.
			if (canvasGroup != null) {
				canvasGroup.alpha = (enable) ? 1 : 0;
			}
		}
	}
}

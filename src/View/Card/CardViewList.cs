/*
 * Builds one CardView for each card model, under content or under this object when content is
 * unset. Each view is initialized by the method that matches the screen type and is then given the
 * number view type. The views are kept in cardViewList. SetCountValueView walks that list to
 * number the selected cards, and ClearCard empties it. Every SetData call rebuilds the list from
 * scratch.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.Card
{
	/// <summary>
	/// Scrolling list of cards for the selection screens: one CardView a card, set up for the
	/// screen's CardView.Type.
	/// </summary>
	public class CardViewList : MonoBehaviour
	{
		[SerializeField]
		private CardView cardViewPrefab;
		[SerializeField]
		private Transform content;
		[SerializeField]
		private CanvasGroup canvasGroup;

		private readonly List<CardView> cardViewList = new List<CardView>();

		public void SetData(List<CardModel> cardModelList, CardView.Type cardViewType, CardNumberViewType cardNumberViewType)
		{
			// Old views are destroyed before the null check, so passing null leaves an empty list.
			ClearCard();
			if (cardModelList == null)
			{
				return;
			}
			foreach (CardModel cardModel in cardModelList)
			{
				// Passing false places the copy relative to its new parent instead of keeping its
				// world position.
				CardView cardView = Instantiate(cardViewPrefab, content != null ? content : transform, false);
				// The copy is activated whatever the prefab's own active state is.
				cardView.gameObject.SetActive(true);
				InitializeCardView(cardView, cardModel, cardViewType);
				cardView.SwitchCardStatus(cardNumberViewType);
				cardViewList.Add(cardView);
			}
		}

		public void ClearCard()
		{
			// Unity's == null is true for objects already destroyed, so views removed elsewhere
			// are skipped.
			cardViewList.ForEach(cardView => { if (cardView != null) Destroy(cardView.gameObject); });
			cardViewList.Clear();
		}

		/// <summary>
		/// Numbers the selected cards in pick order (1 for the first); protected cards get no number.
		/// </summary>
		public void SetCountValueView(List<int> cardDataIdList)
		{
			foreach (CardView cardView in cardViewList)
			{
				// Every number is hidden first, so cards dropped from the selection lose their
				// number.
				cardView.HideSelectedNumber();
				if (cardView.CardModel == null || cardView.CardModel.IsProtect)
				{
					continue;
				}
				// Example: with ids [7, 3], the card with id 3 is at index 1 and shows 2. An id
				// that is not in the list gets no number.
				int index = cardDataIdList.IndexOf(cardView.CardModel.CardDataId);
				if (index >= 0)
				{
					cardView.ShowSelectedNumber(index + 1);
				}
			}
		}

		/// <summary>
		/// Only the alpha changes, so a hidden list still takes input.
		/// </summary>
		public void SetScrollContainerEnable(bool enable)
		{
			if (canvasGroup != null)
			{
				canvasGroup.alpha = enable ? 1 : 0;
			}
		}

		private static void InitializeCardView(CardView cardView, CardModel cardModel, CardView.Type cardViewType)
		{
			// Any type without its own case falls to the generic Initialize with true.
			switch (cardViewType)
			{
				case CardView.Type.DeckSetConfirm:
					cardView.InitializeDeckSetConfirm(cardModel);
					break;
				case CardView.Type.DeckDetail:
					cardView.InitializeDeckDetail(cardModel);
					break;
				case CardView.Type.DeckCardSelect:
					cardView.InitializeDeckCardSelect(cardModel);
					break;
				case CardView.Type.CardMergeMaterialSelect:
					cardView.InitializeMergeMaterial(cardModel);
					break;
				case CardView.Type.CardMergeBaseSelect:
					cardView.InitializeMergeBase(cardModel);
					break;
				case CardView.Type.LimitBreakMaterialSelect:
					cardView.InitializeLimitBreakMaterial(cardModel);
					break;
				case CardView.Type.LimitBreakBaseSelect:
					cardView.InitializeLimitBreakBase(cardModel);
					break;
				case CardView.Type.EvolutionBaseSelect:
					cardView.InitializeEvolutionBase(cardModel);
					break;
				case CardView.Type.CardSale:
					cardView.InitializeCardSale(cardModel);
					break;
				default:
					cardView.Initialize(cardModel, true);
					break;
			}
		}
	}
}

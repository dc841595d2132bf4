/*
 * A scroller cell whose CardView children are slots filled by sibling index: child i shows list
 * item i, and children past the list count are deactivated. SetCardPartsView fills the slots from
 * master data for the collection layout. SetCardList fills them from card models for list and
 * selection screens and records the filled views for GetCardViewList. SetCardModel and Reset use
 * the serialized array instead of the transform's children.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using Aries;
using Alice.Model.Card;
using Alice.Model.Collection;

namespace Alice.View.Card
{
	public class CardPartsList : EnhancedScrollerCellView
	{
		[SerializeField]
		CardView[] cardPartsPrefabList;
		/// <summary>
		/// Views shown by the latest SetCardList call; the list is rebuilt on every call.
		/// </summary>
		List<CardView> cardViewList = new List<CardView>();

		/// <summary>
		/// カードデータモデルを設定
		/// </summary>
		/// <param name="cardModel"></param>
		/// <param name="index"></param>
		public CardView SetCardModel(CardModel cardModel, int index)
		{
			// Initializes the view in sale mode whatever the screen, then shows it and returns it.
			cardPartsPrefabList[index].InitializeCardSale(cardModel);
			cardPartsPrefabList[index].gameObject.SetActive(true);
			return cardPartsPrefabList[index];
		}

		/// <summary>
		/// カード図鑑のカードレイアウトを設定
		/// </summary>
		/// <param name="cardMstModelList"></param>
		/// <param name="collectionDataModelList"></param>
		public void SetCardPartsView(List<CardMstModel> cardMstModelList, List<CollectionDataModel> collectionDataModelList)
		{
			bool isVisibleCardParts = false;

			foreach (Transform cardParts in transform) {
				// Example: 3 records and 5 children fill children 0 to 2 and hide 3 and 4.
				if (cardParts.GetSiblingIndex() < cardMstModelList.Count) {
					cardParts.gameObject.SetActive(true);

					// まだ取得していないカードは半透明で表示
					isVisibleCardParts = collectionDataModelList != null ? collectionDataModelList.Any(collectionDataModel => collectionDataModel.ObjectType == cardMstModelList[cardParts.GetSiblingIndex()].cardMstRecord.cardType && collectionDataModel.ObjectId == cardMstModelList[cardParts.GetSiblingIndex()].cardMstRecord.cardMstId) : false;
					CardView cardView = cardParts.GetComponent<CardView>();
					// An obtained card gets a new CardModel, built by the repository singleton
					// from the master id.
					if (isVisibleCardParts) {
						cardView.SetCardImage(cardMstModelList[cardParts.GetSiblingIndex()]);
						cardView.InitializeCollection(Aries.Common.AriesSingleton<CardModelRepository>.Instance.MakeCardModel(cardMstModelList[cardParts.GetSiblingIndex()].CardMstId));
					} else {
						cardView.CardModel = null;
                        cardView.SetCardImage(null);
                    }
					// The button is enabled only for cards not yet obtained.
					cardView.ActivateButton(!isVisibleCardParts);
				} else {
					cardParts.gameObject.SetActive(false);
				} 
			}
		}

		/// <summary>
		/// カードリストのカードレイアウトを設定
		/// </summary>
		/// <param name="cardModelList"></param>
		/// <param name="cardDataIdList"></param>
		/// <param name="type"></param>
		/// <param name="cardNumberViewType"></param>
		public void SetCardList(List<CardModel> cardModelList, List<int> cardDataIdList,
		                        CardView.Type type = CardView.Type.CardList, CardNumberViewType cardNumberViewType = CardNumberViewType.Level)
		{
			// Cleared first, so the list returned by GetCardViewList holds only this call's views.
			cardViewList.Clear();
			foreach (Transform cardParts in transform) {
				if (cardParts.GetSiblingIndex() < cardModelList.Count) {
					CardView cardView = cardParts.GetComponent<CardView>();
					// Hidden on every fill, so a badge from an earlier fill does not stay on a
					// card that is no longer selected.
					cardView.HideSelectedNumber();

					cardViewList.Add(cardView);

					CardModel cardModel = cardModelList[cardParts.GetSiblingIndex()];
					if (cardDataIdList.Contains(cardModel.CardDataId)) {
						// The badge shows the 1-based selection order: a card whose id is second
						// in cardDataIdList shows 2.
						cardView.ShowSelectedNumber(cardDataIdList.IndexOf(cardModel.CardDataId) + 1);
					}

					// A type with no case keeps the view's earlier initialization, while the
					// status switch and activation below still apply.
					switch (type) {
					case CardView.Type.DeckCardSelect:	// ★デック編成のカードセレクト
						cardView.InitializeDeckCardSelect(cardModel);
						break;

					case CardView.Type.CardList:
						cardView.Initialize(cardModel);
						break;

					case CardView.Type.CardMergeBaseSelect:
						cardView.InitializeMergeBase(cardModel);
						break;

					case CardView.Type.CardMergeMaterialSelect:
						cardView.InitializeMergeMaterial(cardModel);
						break;

					case CardView.Type.LimitBreakBaseSelect:
						cardView.InitializeLimitBreakBase(cardModel);
						break;

					case CardView.Type.LimitBreakMaterialSelect:
						cardView.InitializeLimitBreakMaterial(cardModel);
						break;

					case CardView.Type.EvolutionBaseSelect:
						cardView.InitializeEvolutionBase(cardModel);
						break;

					case CardView.Type.CardSale: // カード売却
						cardView.InitializeCardSale(cardModel);
						break;
					}

					cardView.SwitchCardStatus(cardNumberViewType);

					cardParts.gameObject.SetActive(true);
				} else {
					cardParts.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// cardViewList is not cleared here.
		/// </summary>
		public void Reset()
		{
			foreach (CardView cardView in cardPartsPrefabList) {
				cardView.gameObject.SetActive(false);
				cardView.HideSelectedNumber();
			}
		}

		public List<CardView> GetCardViewList()
		{
			return cardViewList;
		}
	}
}

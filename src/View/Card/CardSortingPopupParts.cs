/*
 * Runs a popup where the player picks a card sorting type and an ascending or descending order.
 * Show takes a CardSortingData holding the list model and the allowed sort types, then Initialize
 * builds one sorting part per type before the base popup is shown. The chosen values are kept in
 * SortingType and OrderType, and every part is refreshed when either changes. Cancel copies the
 * values back from the model, and reset sets fixed defaults.
 */
using Alice.EventHandler.Card;
using Alice.Model.Card;
using Alice.View.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.Card {

	public class CardSortingPopupParts : PopupView {

		/// <summary>
		/// Sorting用パーツの親GameObjectリスト
		/// </summary>
		[SerializeField] List<GameObject> cardSortingPartsGameObjectList = null;

		/// <summary>
		/// ソート用パーツリスト
		/// </summary>
		List<CardSortingParts> cardSortingPartsList = new List<CardSortingParts>();

		/// <summary>
		/// 降順用パーツ
		/// </summary>
		[SerializeField] CardSortingOrderParts descendingOrderParts = null;

		/// <summary>
		/// 昇順用パーツ
		/// </summary>
		[SerializeField] CardSortingOrderParts ascendingOrderParts = null;

		/// <summary>
		/// カードリスト画面のカード並び替えクラス
		/// </summary>
		CardListExtensionModel cardListExtensionModel = null;

		/// <summary>
		/// ソートタイプ
		/// </summary>
		CardSortingType[] sortingTypes = null;

		//---------------- Property ----------------//
		public int SortingType { get; set; }

		//---------------- Method ----------------//
		/// <summary>
		/// ポップアップを表示時の初期化処理。
		/// </summary>
		void Initialize() {
			// The serialized object list needs at least as many entries as sortingTypes; with 3
			// types and 5 objects, only the first three are activated and labelled.
			for (int i = 0; i < sortingTypes.Length; i++) {
				cardSortingPartsGameObjectList[i].SetActive(true);
				CardSortingParts parts = cardSortingPartsGameObjectList[i].GetComponent<CardSortingParts>();
				string name = CardListExtensionModel.GetCardSortingTypeString(sortingTypes[i]);
				parts.Initialize(sortingTypes[i], name);

				cardSortingPartsList.Add(parts);
			}

			descendingOrderParts.Initialize(CardOrderType.Descending);
			ascendingOrderParts.Initialize(CardOrderType.Ascending);

			// This runs after the loop so that the initial selection reaches every part just added
			// to cardSortingPartsList.
			OnSetSortirngTypeButton(cardListExtensionModel.sortingType);
			OnSetOrderTypeButton(cardListExtensionModel.sortingOrderType);
		}

		public override void Show<T>(Transform container,T data,Action action = null) {
			// Because of the as cast, data of any other type leaves sortingData null, and the next
			// line throws.
			CardSortingData sortingData = data as CardSortingData;
			this.cardListExtensionModel = sortingData.cardListExtensionModel;
			this.sortingTypes = sortingData.sortingTypes;

			// Initialize runs before base.Show, so the parts are already set up when the popup
			// appears.
			Initialize();
			base.Show(container,data,action);
		}

		/// <summary>
		/// フッターのソートジャンル選択ボタンを参照しなおして、並び順を表示する
		/// </summary>
		public void OnSetAllCancelButton() {
			// The selection is taken again from the model, which drops unconfirmed choices; the
			// model itself is not written.
			OnSetSortirngTypeButton(this.cardListExtensionModel.sortingType);
			OnSetOrderTypeButton(cardListExtensionModel.sortingOrderType);
		}

		public void OnSetAllResetButton() {
			// Sets the raw values 1 and 0 on the buttons only, leaving the model unchanged.
			OnSetSortirngTypeButton(1);
			OnSetOrderTypeButton(0);
		}

		/// <summary>
		/// 主キーを初期化する時に呼ぶ
		/// </summary>
		/// <param name="sortingType">ソートタイプ</param>
		public void OnSetSortirngTypeButton(int sortingType) {
			this.SortingType = sortingType;
			for (int i = 0; i < cardSortingPartsList.Count; i++) {
				cardSortingPartsList[i].SetButtonStatus((CardSortingType)sortingType);
			}
		}

		/// <summary>
		/// 下地の並び順描画のフラグを切り替える
		/// </summary>
		/// <param name="orderType">昇順or降順</param>
		public void OnSetOrderTypeButton(int orderType) {
			// The int is cast to CardOrderType with no range check.
			OrderType = orderType;
			descendingOrderParts.SetButtonStatus((CardOrderType)orderType);
			ascendingOrderParts.SetButtonStatus((CardOrderType)orderType);
		}

		public int OrderType { get; set; }
	}

	/// <summary>
	/// Carrier passed as the generic data argument of CardSortingPopupParts.Show.
	/// </summary>
	public class CardSortingData {
		public CardSortingData (CardListExtensionModel cardListExtensionModel, CardSortingType[] sortingTypes) {
			this.cardListExtensionModel = cardListExtensionModel;
			this.sortingTypes = sortingTypes;
		}
		public CardListExtensionModel cardListExtensionModel { get; set; }

		public CardSortingType[] sortingTypes { get; set; }
	}
}

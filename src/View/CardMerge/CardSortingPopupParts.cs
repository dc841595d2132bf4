/*
 * Popup for picking a card sort type and sort order for one card list page and object type. Show
 * accepts only an InitData, caches its page and object type, fetches the matching
 * CardListExtensionModel from the singleton repository, then runs Initialize before the base popup
 * is shown. Initialize hides the buttons listed for the object type and turns on the buttons that
 * match the model's stored sort type and order. The On* handlers write the chosen values into the
 * cached model and toggle button visuals. Callers read the result back through
 * GetCardListExtensionModel. Every handler dereferences the model, so they work only after a
 * successful Show.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Alice.Model.Card;
using Alice.Model.Collection;
using Alice.View.CardSale;

namespace Alice.View.CardMerge
{
	public class CardSortingPopupParts : Alice.View.Common.PopupView
	{
		//ソート種別ボタンリスト
		[SerializeField] private GameObject[] sortOptionButtonList = default( GameObject[] );
		//ソート順ボタンリスト
		[SerializeField] private GameObject[] sortOrderButtonList = default( GameObject[] );

		//非表示ボタンリスト
		[SerializeField] private GameObject[] weaponHideButtonList = default( GameObject[] );
		/// <summary>
		/// One hide list per object type; SetDisplayMode picks a single list, and uses the weapon
		/// list for any type other than Protector, NightMare or Material.
		/// </summary>
		[SerializeField] private GameObject[] protectorHideButtonList = default( GameObject[] );
		[SerializeField] private GameObject[] nightmareHideButtonList = default( GameObject[] );
		[SerializeField] private GameObject[] etcHideButtonList = default( GameObject[] );

		/// <summary>
		/// Null until Show receives an InitData; the model is then looked up by cardPageType and
		/// objectType.
		/// </summary>
		private Alice.Model.Card.CardListExtensionModel cardListExtensionModel = default( Alice.Model.Card.CardListExtensionModel );
		private CardPageType cardPageType = default( CardPageType );
		private Alice.Model.Collection.CollectionObjectType objectType = default( Alice.Model.Collection.CollectionObjectType );
		
		/// <summary>
		/// Holds the last InitData accepted by Show.
		/// </summary>
		public CardSortingPopupParts.InitData initData{ get; set; }
		
		/// <summary>
		/// Returns the cached model, including any sort changes made through the On* handlers, or
		/// null if Show has not accepted an InitData yet.
		/// </summary>
		public Alice.Model.Card.CardListExtensionModel GetCardListExtensionModel()
		{
			return cardListExtensionModel;
		}
		
		/// <summary>
		/// Null data, or data of any other type, returns early, so base.Show is never called and
		/// the popup stays hidden.
		/// </summary>
		public override void Show<T>( Transform container, T data, System.Action action = null )
		{
			if( data == null )
				return;
			
			if( data is CardSortingPopupParts.InitData )
			{
				initData = data as CardSortingPopupParts.InitData;
				objectType = initData.objectType;
				cardPageType = initData.cardPageType;
				// The lookup must come before Initialize, because Initialize reads sortingType and
				// sortingOrderType from this model.
				cardListExtensionModel = Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension( cardPageType, objectType );
				// Runs before base.Show so the buttons already reflect the model when the popup
				// appears.
				Initialize();
				
				base.Show( container, data, action );
			}
		}
		
		//========================================
		// CardListExtensionModelの値を反映させる。初期化時も使用
		//========================================
		public void Initialize()
		{
			//非表示のボタンを制御する
			SetDisplayMode();
			//ソートタイプの初期化
			OnSetCardSortButton( ( Alice.Model.Card.CardSortingType )cardListExtensionModel.sortingType );
			//ソート順の初期化
			OnSetCardOrderButton( ( Alice.Model.Card.CardOrderType )cardListExtensionModel.sortingOrderType );
		}
		
		//========================================
		// ソートボタンの非表示制御
		//========================================
		private void SetDisplayMode()
		{
			// SetActive(false) is the only call made here; nothing in this class reactivates
			// hidden buttons, so they stay hidden if a later Show uses another type.
			GameObject[] hideButtonList = null;
			
			//適切なリストを取得
			if( objectType == Alice.Model.Collection.CollectionObjectType.Weapon )
				hideButtonList = weaponHideButtonList;
			else if( objectType == Alice.Model.Collection.CollectionObjectType.Protector )
				hideButtonList = protectorHideButtonList;
			else if( objectType == Alice.Model.Collection.CollectionObjectType.NightMare )
				hideButtonList = nightmareHideButtonList;
			else if( objectType == Alice.Model.Collection.CollectionObjectType.Material )
				hideButtonList = etcHideButtonList;
			else
				hideButtonList = weaponHideButtonList;
			
			//非表示対象を全て非表示
			foreach( GameObject hideButton in hideButtonList )
			{
				hideButton.SetActive( false );
			}
		}
		
		//========================================
		// ソート種別を変更します
		//========================================
		public void OnSetCardSortButton( CardSortingType cardSortingType )
		{
			//モデルの値を指定されたソートタイプに更新
			cardListExtensionModel.sortingType = ( int )cardSortingType;
			
			//指定されたソートタイプのボタンだけOnにして、それ以外はOffにする
			foreach( GameObject sortButton in sortOptionButtonList )
			{
				// Each button must carry a CardSaleCardSortingType component. A button is switched
				// on when its reported type equals the chosen one and off otherwise, so with
				// distinct types exactly one button ends up on.
				if( sortButton.GetComponent<CardSaleCardSortingType>().GetCardSortingType() == cardSortingType )
					sortButton.GetComponent<CardSaleCardSortingType>().SetOn();
				else
					sortButton.GetComponent<CardSaleCardSortingType>().SetOff();
			}
		}
		
		//========================================
		// ソート種別を解除します
		//========================================
		public void OnUnSetCardSortButton( CardSortingType cardSortingType )
		{
			//モデルの値を指定されたソートタイプを解除してデフォルトに設定
			cardListExtensionModel.sortingType = 2;
			
			//指定されたソートタイプのボタンだけOffにする
			foreach( GameObject sortButton in sortOptionButtonList )
			{
				// The model is reset to sort type 2 whatever type is passed. Only the first button
				// whose type matches is switched off, and the loop stops there, leaving the other
				// buttons' states untouched.
				if( sortButton.GetComponent<CardSaleCardSortingType>().GetCardSortingType() == cardSortingType )
				{
					sortButton.GetComponent<CardSaleCardSortingType>().SetOff();
					break;
				}
			}
		}
		
		//========================================
		// ソート順を変更します
		//========================================
		public void OnSetCardOrderButton( CardOrderType cardOrderType )
		{
			//モデルの値を指定されたソート順に更新
			cardListExtensionModel.sortingOrderType = ( int )cardOrderType;
			
			//指定されたソート順のボタンだけOnにして、それ以外はOffにする
			foreach( GameObject sortOrderButton in sortOrderButtonList )
			{
				// Same matching rule as the sort buttons, using the CardSaleCardOrderType
				// component on each order button.
				if( sortOrderButton.GetComponent<CardSaleCardOrderType>().GetCardOrderType() == cardOrderType )
					sortOrderButton.GetComponent<CardSaleCardOrderType>().SetOn();
				else
					sortOrderButton.GetComponent<CardSaleCardOrderType>().SetOff();
			}
		}
		
		
		//========================================
		// ソート順クリアを行います
		//========================================
		public void OnUnSetCardOrderButton( CardOrderType cardOrderType )
		{
			//モデルの値を指定されたソート順を解除
			cardListExtensionModel.sortingOrderType = 0;
			
			//指定されたソート順のボタンだけOffにして、それ以外はOnにする
			foreach( GameObject sortOrderButton in sortOrderButtonList )
			{
				// The order is cleared to 0 in the model. Unlike the sort-type unset, every
				// non-matching button is switched on; with two order buttons, clearing one turns
				// the other on.
				if( sortOrderButton.GetComponent<CardSaleCardOrderType>().GetCardOrderType() == cardOrderType )
					sortOrderButton.GetComponent<CardSaleCardOrderType>().SetOff();
				else
					sortOrderButton.GetComponent<CardSaleCardOrderType>().SetOn();
			}
		}
		
		/// <summary>
		/// Carries the two keys Show needs for the repository lookup; pass it as the data argument
		/// of Show.
		/// </summary>
		public class InitData
		{
			public InitData( CardPageType cardPageType , CollectionObjectType objectType )
			{
				this.cardPageType = cardPageType;
				this.objectType = objectType;
			}
			
			public CardPageType cardPageType{ get; set; }
			
			public Alice.Model.Collection.CollectionObjectType objectType{ get; set; }
		}
		
		
		
	}
}

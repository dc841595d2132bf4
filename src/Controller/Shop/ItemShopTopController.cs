/*
 * Builds the item shop top screen. It reads the shop master list, loads user, purchase-count,
 * icon, expansion and card data in parallel, sets the button badges, and routes button presses to
 * the item, crystal or expansion screens. Start waits for InitData, whose callback sets the item
 * badge, before playing the entry transition. The fields filled during loading are later handed to
 * the next screen in InitialData objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AG.Model;
using AG.Net;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Data.Coin;
using Alice.Data.User;
using Alice.EventHandler.Shop;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.Shop;
using Alice.Model.User;
using Alice.Net.Http.Shop;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Shop;
using Aries.Common;
using Aries.Http;
using Aries.Purchase;
using UnityEngine;

namespace Alice.Controller.Shop
{
	public class ItemShopTopController : BaseController, IItemShopTopEventHandler
	{
		/// <summary>
		/// OnTransitionItemShop handles only ItemBuy, CrystalBuy and ExtensionBuy; the other values
		/// reach its warning branch.
		/// </summary>
		public enum ItemShopTopButtonType
		{
			CrystalBuy = 0,
			WeaponExtension = 1,
			ProtectorExtension = 2,
			ArtExtension = 3,
			OtherExtension = 4,
			ItemBuy = 5,
			ExtensionBuy = 6
		}

		[SerializeField]
		private ItemShopTopView itemShopTopView;

		private IEnumerable<ItemShopMstModel> itemShopMstModelList;

		private IEnumerable<ItemShopCountDataModel> itemShopCountDataModelList;

		private IEnumerable<AGItemShopCountDataModel> AGItemShopCountDataModelList;

		private IEnumerable<CardModel> cardModelList;

		private ExpandMaxCardInfoRes expandMaxCardInfo;

		private UserModel userModel;

		protected override bool IsAutoTransition => false;

		private IEnumerator Start()
		{
			EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
			GetMasters();
			bool initFinish = false;
			// The badges need both the master list from GetMasters and the count data loaded by
			// InitData, so they are set only in this callback.
			base.StartCoroutine(InitData(delegate(UserModel userDataRes)
			{
				itemShopTopView.ItemBuyButton.SetBadge(CheckIfNew(), CheckIfLimited());
				initFinish = true;
			}));
			yield return new WaitUntil(() => initFinish);
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		private IEnumerator InitData(Action<UserModel> callback)
		{
			userModel = null;
			bool isUserDataFinished = false;
			base.StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(delegate(UserModel userDataRes)
			{
				isUserDataFinished = true;
				userModel = userDataRes;
			}, OnShowErrorPopup));
			bool isItemShopCountDataFinished = false;
			base.StartCoroutine(AriesSingleton<ItemShopCountDataModelRepository>.Instance.GetItemShopCountDataModelList(delegate(List<ItemShopCountDataModel> itemDataRes)
			{
				isItemShopCountDataFinished = true;
				itemShopCountDataModelList = itemDataRes;
			}, OnShowErrorPopup));
			bool isItemIconFinished = false;
			base.StartCoroutine(AGShopApi.GetItemShopCountDataModelList(delegate(AGGetIconRes res)
			{
				isItemIconFinished = true;
				// The crystal button badge is set as soon as the icon response arrives, without
				// waiting for the other requests.
				itemShopTopView.CrystalBuyButton.SetBadge(res.shopIcon.isIconLabel);
			}, OnShowErrorPopup));
			bool isGetExpandCardConfigFinished = false;
			expandMaxCardInfo = null;
			// This is called directly rather than started as a coroutine; its callback sets the
			// fourth flag.
			ItemShopApi.GetExpandCardConfig(delegate(ExpandMaxCardInfoRes expandMaxCardInfoRes)
			{
				expandMaxCardInfo = expandMaxCardInfoRes;
				isGetExpandCardConfigFinished = true;
			}, OnShowErrorPopup);
			bool isGetCardModelFinished = false;
			base.StartCoroutine(AriesSingleton<CardModelRepository>.Instance.GetCardModelList(delegate(List<CardModel> res)
			{
				isGetCardModelFinished = true;
				cardModelList = res;
			}, OnShowErrorPopup));
			// Each flag is set only by the first delegate passed to its request, so the wait ends
			// once all five have run, in any order, and only then is the callback invoked.
			yield return new WaitUntil(() => isUserDataFinished && isItemShopCountDataFinished && isItemIconFinished && isGetExpandCardConfigFinished && isGetCardModelFinished);
			callback(userModel);
		}

		private void GetMasters()
		{
			itemShopMstModelList = AriesSingleton<ItemShopMstModelRepository>.Instance.GetItemShopMstModelList();
			// Runs on the master list right after it is read. The same list is later iterated by
			// CheckIfNew and CheckIfLimited.
			CheckMasterInfo(itemShopMstModelList);
		}

		private bool CheckCrystalIfLimited()
		{
			// Returns false when CoinData holds no product list or the list has no products.
			// Otherwise it returns true at the first product whose sale type is not 0.
			if (CoinData.productList == null)
			{
				return false;
			}
			for (int i = 0; i < CoinData.productList.getProductCount(); i++)
			{
				QuaviNex.Product product = CoinData.productList.getProduct(i);
				if (PurchaseGameLibProductManager.GetProductSaleType(product.getCampaignMode(), product.getConsumable(), product.getLimitedCount()) != 0)
				{
					return true;
				}
			}
			return false;
		}

		private bool CheckIfNew()
		{
			foreach (ItemShopMstModel mstModel in itemShopMstModelList)
			{
				ItemShopMstModel itemShopMstModel = mstModel;
				// FirstOrDefault yields null when there is no count record for this master, and
				// that null is passed to CanBuy. The loop stops at the first valid, new and
				// buyable entry.
				ItemShopCountDataModel itemShopCountDataModel = itemShopCountDataModelList.Where((ItemShopCountDataModel item) => item.itemShopCountDataRecord.itemShopMstId == itemShopMstModel.itemShopMstRecord.itemShopMstId).FirstOrDefault();
				if (itemShopMstModel.IsValid() && itemShopMstModel.IsNew() && itemShopMstModel.CanBuy(itemShopCountDataModel))
				{
					return true;
				}
			}
			return false;
		}

		private bool CheckIfLimited()
		{
			foreach (ItemShopMstModel mstModel in itemShopMstModelList)
			{
				ItemShopMstModel itemShopMstModel = mstModel;
				// Same scan as CheckIfNew, but testing IsLimited.
				ItemShopCountDataModel itemShopCountDataModel = itemShopCountDataModelList.Where((ItemShopCountDataModel item) => item.itemShopCountDataRecord.itemShopMstId == itemShopMstModel.itemShopMstRecord.itemShopMstId).FirstOrDefault();
				if (itemShopMstModel.IsValid() && itemShopMstModel.IsLimited() && itemShopMstModel.CanBuy(itemShopCountDataModel))
				{
					return true;
				}
			}
			return false;
		}

		public void OnTransitionItemShop(ItemShopTopButtonType type)
		{
			if (type == ItemShopTopButtonType.ItemBuy)
			{
				ItemShopMainController.InitialData initialData = new ItemShopMainController.InitialData();
				initialData.type = type;
				// Carries the already loaded count list and user model to the item screen.
				initialData.itemShopCountDataModelList = itemShopCountDataModelList;
				initialData.userModel = userModel;
				OnTransitionSceneStart<ItemShopMainController>(AppDefine.SceneType.ItemShopMain.ToString(), initialData, null, TransitionTime);
			}
			else if (type == ItemShopTopButtonType.CrystalBuy)
			{
				onClickBuyCrystal();
			}
			else if (type == ItemShopTopButtonType.ExtensionBuy)
			{
				ItemShopExpandController.InitialData expandInitialData = new ItemShopExpandController.InitialData();
				expandInitialData.expandMaxCardInfo = expandMaxCardInfo;
				expandInitialData.userModel = userModel;
				expandInitialData.cardModelList = cardModelList;
				OnTransitionSceneStart<ItemShopExpandController>(AppDefine.SceneType.ItemShopExpand.ToString(), expandInitialData, null, TransitionTime);
			}
			else
			{
				UnityEngine.Debug.LogWarning("不明のItemShopTopButtonType : " + type.ToString());
			}
		}

		public void onClickBuyCrystal()
		{
			Action action = delegate
			{
				// This runs only if CheckCurrency invokes the callback; the AGShop scene is opened
				// with the second argument true.
				OnTransitionSceneStart(AppDefine.SceneType.AGShop.ToString(), true);
			};
			AGCurrencyCheck.CheckCurrency(action);
		}
	}
}

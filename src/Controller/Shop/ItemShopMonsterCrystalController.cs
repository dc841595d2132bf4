/*
 * Runs the crystal shop screen: it loads the balance and product list before its entry transition,
 * then takes a purchase through age checks, confirmation popups and order submission. Three
 * sequence objects built in Start with this controller call back into the On* methods, which share
 * the order, purchaseConfirmProduct, balance and onProceed fields. A click goes through
 * OrderPropriety; its callbacks open age, limit or confirm popups; confirming shows the API mask
 * and submits the stored order, and the success or failure callbacks hide it. processCount blocks
 * new clicks while a process runs, and failure paths reset it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Data.Coin;
using Alice.Data.Mission;
using Alice.Data.User;
using Alice.EventHandler.Common;
using Alice.EventHandler.Shop;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.Shop;
using Alice.Net.Http.Coin;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Shop;
using Aries.Common;
using Aries.GameLib;
using Aries.Http;
using Aries.Purchase;
using QuaviNex;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.Shop
{
	public class ItemShopMonsterCrystalController : BaseController, IPurchaseGameLibAgeEventHandler, IPurchaseGameLibBalanceEventHandler, IPurchaseGameLibEventHandler, IPurchaseGameLibOrderEventHandler, IPurchaseGameLibProductEventHandler, IPurchaseGameLibShopProductEventHandler, IItemShopCrystalEventHandler
	{
		private const string commonOKPopupName = "CommonOKPopup";

		private const string FAILED_REGIST_AGE = "出生年月日登錄失敗。";

		private const string FAILED_VERIFY_AGE = "無法確認年齡。";

		private const string CANCEL_ORDER = "已取消購買。\n[錯誤代碼：{0}]";

		private const string UNSTABLE_NETWORK_TRANCTION = "由於連線環境不穩定，請您稍作等候。";

		private const string INVALID_BIRTHDAY = "出生年月日輸入錯誤。";

		private const string NOTICE_FOR_SEND_REQUEST = "接受到監護者許可後，顯示「商店頁面」或「APP啟動頁面」時，\n將反映遊戲中的購買內容。";

		[SerializeField]
		private ItemShopCrystalListView itemShopCrystalListView;

		[SerializeField]
		private GameLibProductType productType;

		private PurchaseGameLibAgeSequence ageSequence;

		private PurchaseGameLibProductSequence productSequence;

		private PurchaseGameLibOrderSequence orderSequence;

		/// <summary>
		/// Raised by OnProcessStart and lowered by OnProcessFinished. Failures and
		/// OnPurchaseConfirm force it to 0, and OnClickProduct only starts an order when it is 0 or
		/// below.
		/// </summary>
		public int processCount;

		private Action onProceed;

		private Product purchaseConfirmProduct;

		private Order order;

		private QuaviNex.Balance balance;

		/// <summary>
		/// Set on balance success or failure. Together with productListInitFinished it releases the
		/// wait in Start, so the screen opens even if a query fails.
		/// </summary>
		private bool balanceInitFinished;

		private bool productListInitFinished;

		protected override bool IsAutoTransition => false;

		private IEnumerator Start()
		{
			EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
			ageSequence = new PurchaseGameLibAgeSequence(this);
			productSequence = new PurchaseGameLibProductSequence(this);
			orderSequence = new PurchaseGameLibOrderSequence(this);
			productSequence.GetBalance();
			productSequence.GetProductList(GameLibProductType.Ticket);
			// The first list is requested as Ticket products, while later refreshes use
			// productType. The wait ends once both the balance callback and the product-list path
			// have finished.
			yield return new WaitUntil(() => balanceInitFinished && productListInitFinished);
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		public void OnProcessStart()
		{
			processCount++;
		}

		public void OnProcessFinished(Action action)
		{
			processCount--;
			action();
		}

		public void OnRegisterAgeFinished()
		{
			// Runs the step that OnOrderFailureByUnregisteredAge stored, once the birthday is
			// registered.
			onProceed();
		}

		public void OnRegisterAgeFailure(GameLibErrorModel errorModel)
		{
			UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnRegisterAgeFailure: " + errorModel.reason);
			processCount = 0;
			OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("出生年月日登錄失敗。"));
		}

		public void OnVerifyAgeFinished(AgeVerification response)
		{
		}

		public void OnVerifyAgeFailure(GameLibErrorModel errorModel)
		{
			UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnVerifyAgeFailure");
			processCount = 0;
			OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("無法確認年齡。"));
		}

		public void OnQueryBalance(QuaviNex.Balance balance)
		{
			this.balance = balance;
			balanceInitFinished = true;
		}

		public void OnQueryBalanceFailure(GameLibErrorModel errorModel)
		{
			UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryBalanceFailure: " + errorModel.reason);
			processCount = 0;
			balanceInitFinished = true;
		}

		public void OnProductsPopulated(ProductList productList, List<Ticket> ticketStatusList)
		{
			// Shows the empty-list text when the count is 0 or less, rebuilds the list and then
			// refreshes coins. productListInitFinished is set only inside the coin callback, so
			// Start also waits for that refresh.
			itemShopCrystalListView.SetEmptyListText(productList.getProductCount() <= 0);
			itemShopCrystalListView.Clear();
			itemShopCrystalListView.SetProductsPopulated(productList, ticketStatusList, productType);
			itemShopCrystalListView.SetButtonParts();
			Action callback = delegate
			{
				balance = CoinData.balance;
				productListInitFinished = true;
			};
			SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(callback);
		}

		public void OnProductsPopulated(ProductList productList)
		{
			itemShopCrystalListView.SetEmptyListText(productList.getProductCount() <= 0);
			itemShopCrystalListView.Clear();
			itemShopCrystalListView.SetProductsPopulated(productList, productType);
			itemShopCrystalListView.SetButtonParts();
			Action callback = delegate
			{
				balance = CoinData.balance;
				productListInitFinished = true;
			};
			SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(callback);
		}

		public void OnQueryProductListFailure(GameLibErrorModel errorModel)
		{
			UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryProductListFailure: " + errorModel.reason);
			// Error code 17220 gets its own empty-list message, and every other code gets the
			// no-products message. The flag is still set so Start can continue.
			if (errorModel.paymentError.ErrorCode == 17220)
			{
				itemShopCrystalListView.SetEmptyListText(true, "無法取得Google Play\n的登入資訊。");
			}
			else
			{
				itemShopCrystalListView.SetEmptyListText(true, "沒有販賣中的商品。");
			}
			itemShopCrystalListView.Clear();
			itemShopCrystalListView.SetButtonParts();
			processCount = 0;
			productListInitFinished = true;
		}

		public void OnOrderPurchase(Order order, Product product, AgeVerification ageVerification)
		{
			this.order = order;
			purchaseConfirmProduct = product;
			// Group 3 goes straight to the purchase confirm popup. Any other group gets the
			// ItemShopAgeParentPopUpParts popup first.
			if (ageVerification.getGroup() == 3)
			{
				OnShowPopup("ItemShopCrystalConfirm", new ItemShopCrystalConfirmView.InitData(product));
			}
			else
			{
				OnShowPopup<GeneralPopupView.InitData>("ItemShopAgeParentPopUpParts", null);
			}
		}

		public void OnOrderFailureByUnregisteredAge(Action action)
		{
			UnityEngine.Debug.LogWarning("OnOrderFailureByUnregisteredAge");
			processCount = 0;
			// Keeps the interrupted step so OnRegisterAgeFinished can run it after a birthday is
			// entered, confirmed and registered.
			onProceed = action;
			OnShowPopup<GeneralPopupView.InitData>("ItemShopAgeInputPopUpParts", null);
		}

		public void OnPurchaseAlertLimitation(Order order, PurchaseAlert alert)
		{
			this.order = order;
			if (alert.AlertPurchase)
			{
				OnShowPopup("ItemShopAgeLimitAlertPopUpParts");
			}
			else
			{
				OnShowPopup("ItemShopCrystalConfirm", new ItemShopCrystalConfirmView.InitData(purchaseConfirmProduct));
			}
		}

		public void OnPurchaseMinorChargeLimitation(AgeVerification ageVerification)
		{
			BaseController.Instance.OnShowPopup<ItemShopAgeLimitNotificationPopUpPartsView.InitialData>("ItemShopAgeLimitNotificationPopUpParts", new ItemShopAgeLimitNotificationPopUpPartsView.InitialData(ageVerification.getGroup()));
		}

		public void OnOrderPurchaseSuccess()
		{
			// The list is refreshed with productType, and the coin balance is fetched again before
			// the result popup is built.
			productSequence.GetProductList(productType);
			Action callback = delegate
			{
				balance = CoinData.balance;
				// The first value is the new total minus the bought product's total, or 0 when the
				// total is 0. For example, a total of 500 after buying a product worth 100 gives
				// 400 and 500.
				OnShowPopup("ItemShopCrystalResult", new ItemShopCrystalResultView.InitialData((balance.getTotal() == 0) ? 0 : (balance.getTotal() - purchaseConfirmProduct.getTotal()), balance.getTotal()));
				EventMaskCanvas.Instance.Hide(MaskType.Api);
			};
			SingletonMonoBehaviour<CoinApi>.Instance.GetCoinFromGameLib(callback);
		}

		public void OnOrderPurchaseFailure(GameLibErrorModel errorModel)
		{
			int err = errorModel.paymentError.ErrorCode;
			UnityEngine.Debug.LogWarning("[" + err + "]OnOrderPurchaseFailure: " + errorModel.reason);
			processCount = 0;
			EventMaskCanvas.Instance.Hide(MaskType.Api);
			// Codes 17200 and 17220 show the unstable-network message, and 17007 shows the
			// guardian-permission notice. Any other code shows the cancel message with the code
			// filled in.
			if (err == 17200 || err == 17220)
			{
				OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("由於連線環境不穩定，請您稍作等候。"));
			}
			else if (err == 17007)
			{
				OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("接受到監護者許可後，顯示「商店頁面」或「APP啟動頁面」時，\n將反映遊戲中的購買內容。"));
			}
			else
			{
				OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData(string.Format("已取消購買。\n[錯誤代碼：{0}]", err)));
			}
		}

		public void OnOrderProprietyFailure(GameLibErrorModel errorModel)
		{
			UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnOrderProprietyFailure: " + errorModel.reason);
			processCount = 0;
			EventMaskCanvas.Instance.Hide(MaskType.Api);
		}

		public void OnPurchaseConfirm()
		{
			// Clears the gate before submitting the order stored by OnOrderPurchase or
			// OnPurchaseAlertLimitation.
			processCount = 0;
			orderSequence.OrderSubmit(order);
		}

		public void OnBirthdayInputOk(string year, string month, string date, PopupView popupView)
		{
			// PadLeft only adds zeros, so month 5 and day 7 become 05 and 07 in an eight-digit
			// yyyyMMdd string. Longer parts are kept whole and make the exact parse fail.
			string birthdayString = year.PadLeft(4, '0') + month.PadLeft(2, '0') + date.PadLeft(2, '0');
			DateTime parsed;
			if (!parseInputBirthday(birthdayString, out parsed))
			{
				OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("出生年月日輸入錯誤。"));
			}
			else if (parsed > DateTime.Now)
			{
				OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("出生年月日輸入錯誤。"));
			}
			else
			{
				OnHidePopup(popupView);
				bool isMinor = true;
				// The user counts as an adult only once the moment 20 years after the birth date
				// lies strictly before now; until then isMinor stays true.
				if (parsed.AddYears(20) < DateTime.Now)
				{
					isMinor = false;
				}
				OnShowPopup("ItemShopAgeConfirmationPopUpParts", new ItemShopAgeConfirmationPopUpPartsView.InitialData(parsed, isMinor));
			}
		}

		private bool parseInputBirthday(string birthdayString, out DateTime birthday)
		{
			// The invariant culture and the exact yyyyMMdd pattern make impossible dates such as
			// month 13 fail rather than roll over.
			return DateTime.TryParseExact(birthdayString, "yyyyMMdd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out birthday);
		}

		public void OnBirthdayConfirmOkButton(DateTime birthday, bool isMinor, PopupView popupView)
		{
			// Sends the confirmed birthday as yyyy-MM-dd together with the minor flag to the age
			// sequence.
			ageSequence.RegisterAge(isMinor, birthday.ToString("yyyy-MM-dd"));
		}

		public void OnOverPurchaseAlertOkButton(bool check, PopupView popupView)
		{
			OnShowPopup("ItemShopCrystalConfirm", new ItemShopCrystalConfirmView.InitData(purchaseConfirmProduct));
		}

		public void OnParentalConsentOkButton(PopupView popupView)
		{
			OnShowPopup("ItemShopCrystalConfirm", new ItemShopCrystalConfirmView.InitData(purchaseConfirmProduct));
		}

		public void OnPurchaseConfirmOkButton(PopupView popupView)
		{
			// The API mask shown here is hidden by the order success, purchase failure or
			// propriety failure callbacks.
			EventMaskCanvas.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
			OnPurchaseConfirm();
		}

		public void OnClickProduct(Product product)
		{
			// Clicks are ignored while processCount is above 0. A negative count is snapped back
			// to 0 before the product is stored and checked.
			if (processCount <= 0)
			{
				processCount = 0;
				purchaseConfirmProduct = product;
				orderSequence.OrderPropriety(product);
			}
		}
	}
}

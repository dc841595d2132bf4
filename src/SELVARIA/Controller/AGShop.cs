/*
 * Unity controller for the currency shop screen. It loads the product list and confirms a clicked
 * product, then creates the order on the server, hands it to the SDK for payment and polls the
 * server until the order is confirmed. The sequence helpers call back into this class, and
 * processCount gates the steps: OnProcessStart raises it, OnProcessFinished lowers it and acts
 * only at zero or below, and failure and confirm handlers reset it to zero. curOrder and curAGNo
 * carry the active order between the SDK callbacks and the polling coroutine.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.Model.Mst;
using System.Collections;
using QuaviNex;
using Aries.Purchase;
using AG.Net;
using AG.Model;
using AG.Platform;
using AG.Controller;
using ElraTo.Controller;
using RenvaNix.Core.Common;
using System.Linq;
using Alice.View.Shop;
using System;
using Alice.Model.Common;
using Alice.Controller.Common;
using Alice.View.Common.Popup;
using System.Collections.Generic;
using Aries.Common;
using Aries.Http;
using Aries.GameLib;

namespace SELVARIA.Controller
{
	public class AGShop : BaseController
	{
		[SerializeField]
		private AGShopCrystalListView itemShopCrystalListView;
		[SerializeField]
		private GameLibProductType productType;


		private AGPurchaseSequence productSequence;
		private AGPurchaseOrderSequence orderSequence;
		public int processCount;

		protected override bool IsAutoTransition { get { return false; } }

		/// <summary>
		/// checkOrder always starts polling with waiting on, so each check, the first included,
		/// waits 3 seconds. A failed check retries while checkOrderTimes is below 9, giving 10
		/// checks and about 30 seconds before the failure popup.
		/// </summary>
		public static int CHECK_ORDER_TIMES = 9;
		public static int CHECK_ORDER_WAIT_SEC = 3;

		/// <summary>
		/// Shows the transition mask, builds both sequences, and waits for productListInitFinished,
		/// which both the success and failure handlers set. After one more frame it starts the
		/// transition-in animation by hand, since IsAutoTransition is false.
		/// </summary>
		IEnumerator Start()
		{
			EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
			productSequence = new AGPurchaseSequence(this);
			orderSequence = new AGPurchaseOrderSequence(this);

			productSequence.GetBalance();
			productSequence.GetProductList();
			yield return new WaitUntil(() => { return productListInitFinished; });
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		public void OnProcessStart()
		{
			processCount++;
		}

		private System.Action onProceed;
		public void OnProcessFinished(System.Action action)
		{
			processCount--;
			// The action runs only when this finish brings the count to zero or below. With two
			// overlapping starts, the first finish leaves 1 and its action is dropped.
			if (processCount <= 0)
			{
				action();
			}
		}

		private QuaviNex.Balance balance;
		private bool balanceInitFinished;
		public void OnQueryBalance(QuaviNex.Balance balance)
		{
			this.balance = balance;
			balanceInitFinished = true;
		}

		public void OnQueryBalanceFailure(GameLibErrorModel errorModel)
		{
			Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryBalanceFailure: " + errorModel.reason);
			// Resetting the counter on failure keeps later clicks from being blocked by a process
			// that will never finish.
			processCount = 0;
			balanceInitFinished = true;
		}

		private bool productListInitFinished;
		public void OnProductsPopulated(AG.Net.AGShopItemInfoRes productList)
		{
			productListInitFinished = true;
			// Empty text shows when the count is zero. The old entries are cleared before
			// refilling, so a reload after a purchase replaces them.
			itemShopCrystalListView.SetEmptyListText (productList.getProductCount() <= 0, null);
			itemShopCrystalListView.Clear();
			
			itemShopCrystalListView.SetProductsPopulated(productList, productType);
		}

		public void OnQueryProductListFailure(GameLibErrorModel errorModel)
		{
			Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryProductListFailure: " + errorModel.reason);
			// Error code 17220 gets its own message in the empty-list text; any other code shows
			// the generic no-products text.
			if (errorModel.paymentError.ErrorCode == 17220)
			{
				itemShopCrystalListView.SetEmptyListText(true, "無法取得Google Play\n的登入資訊。");
			}
			else
			{
				itemShopCrystalListView.SetEmptyListText(true, "沒有販賣中的商品。");
			}
			itemShopCrystalListView.Clear();
			processCount = 0;
			// Setting the flag on failure too lets Start's wait end and the screen open with an
			// empty list.
			productListInitFinished = true;

		}

		private AGShopItemInfo purchaseConfirmProduct;
		private QuaviNex.Order order;
		private AGShopOrderRes curOrder;
		public void OnOrderPurchase(AGShopItemInfo product)
		{
			// limitValue is a string; exactly "0" shows the limit-used-up popup instead of the
			// confirmation.
			if (product.limitValue == "0")
			{
				OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, 
					new Alice.View.Common.Popup.GeneralPopupView.InitData("限購商品可購數量已用完", null, null), null);
				return;
			}
			
			// Stored so creatOrder and the re-shown confirmation popups know which product is
			// being bought.
			purchaseConfirmProduct = product;
			OnShowPopup<AGShopConfirmPopup.InitData>("AGShopConfirm", new AGShopConfirmPopup.InitData(product), null);
		}

		public void OnPurchaseMinorChargeLimitation(AgeVerification ageVerification)
		{
			Alice.Controller.Common.BaseController.Instance.OnShowPopup<ItemShopAgeLimitNotificationPopUpPartsView.InitialData>("ItemShopAgeLimitNotificationPopUpParts", new ItemShopAgeLimitNotificationPopUpPartsView.InitialData(ageVerification.getGroup()), null);
		}

		public void OnOrderPurchaseSuccess() 
		{
		}

		public void OnOrderPurchaseFailure(GameLibErrorModel errorModel)
		{
			int errorCode = errorModel.paymentError.ErrorCode;
			
			Debug.LogWarning("[" + errorCode + "]OnOrderPurchaseFailure: " + errorModel.reason);
			processCount = 0;
			EventMaskCanvas.Instance.Hide(MaskType.Api);
		}

		public void OnOrderProprietyFailure(GameLibErrorModel errorModel)
		{
			Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnOrderProprietyFailure: " + errorModel.reason);
			processCount = 0;
			EventMaskCanvas.Instance.Hide(MaskType.Api);
		}

		public void OnPurchaseConfirm()
		{
			// Confirming clears any leftover count before the order is created.
			processCount = 0;
			creatOrder();
		}

		public void OnPurchaseConfirmOkButton(PopupView popupView)
		{
			// The Paying mask stays up until a success or failure handler hides it.
			EventMaskCanvas.Instance.Show(MaskType.Paying, TipsMstModel.TipsType.Quest);
			OnPurchaseConfirm();
		}

		public void creatOrder(){
			if (purchaseConfirmProduct == null) {
				return;
			}
			AGShopApi.CreatorOrder (purchaseConfirmProduct.coinShopMstId,
				delegate(AGShopOrderRes res) {
					curOrder = res;
					SDKMgr.Instance.pay(res);
				},
				delegate(IEnumerable<TelvonexResError> error) {
					OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, 
						new Alice.View.Common.Popup.GeneralPopupView.InitData("支付失敗:"+ error.FirstOrDefault().reason, null, null), null);
					EventMaskCanvas.Instance.Hide(MaskType.Paying);
				});
		}

		private string curAGNo = "-1";
		public void onSDKPaySuccess(string outOrderId,string AGorderNo){
			// Callbacks for another order, or arriving before any order exists, are ignored. The
			// retry count is reset before polling starts.
			if (curOrder == null || outOrderId != curOrder.tradeNo) {
				return;
			}
			curAGNo = AGorderNo;
			checkOrderTimes = 0;
			checkOrder (false);
		}

		private void checkOrder(bool doWait = true)
		{
			// doWait is not forwarded, so every poll waits CHECK_ORDER_WAIT_SEC before calling the
			// server.
			StartCoroutine (doCheckOrderState (true));
		}
		int checkOrderTimes = 0;
		private IEnumerator doCheckOrderState(bool doWait = true)
		{
			if (doWait) {
				yield return new WaitForSeconds (CHECK_ORDER_WAIT_SEC);
			} else {
				yield return new WaitForEndOfFrame();
			}
			// Checks the order using the server trade number together with the order number
			// reported by the SDK.
			AGShopApi.checkOrder(curOrder.tradeNo, curAGNo,
				delegate(AGCheckOrderRes res) {
					onCheckOrderSuccess(res);
				},
				delegate(IEnumerable<TelvonexResError> error) {
					Debug.Log(error.FirstOrDefault().reason);
					// Each failure adds one while the count is below the limit. Once a failure
					// arrives with the count already at 9, polling stops.
					if(checkOrderTimes >= CHECK_ORDER_TIMES)
					{	
						onCheckOrderFail();
					}		
					else
					{
						checkOrderTimes++;
						checkOrder();		
					}			
				});
		}

		public void onSDKPayFail(string outOrderId,string message){
			if (curOrder == null || outOrderId != curOrder.tradeNo) {
				return;
			}
			OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, 
				new Alice.View.Common.Popup.GeneralPopupView.InitData("購買失敗:"+message, null, null), null);
			EventMaskCanvas.Instance.Hide(MaskType.Paying);
		}

		public void onCheckOrderSuccess(AGCheckOrderRes res){
			// Updates coins from the reply and reports success. It then reloads the product list,
			// since purchase limits may have changed; the reload starts and finishes a process, so
			// processCount returns to zero.
			AriesSingleton<CoinMgr>.Instance.setCoin(res);
			UpdateCoin();
			OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, 
				new Alice.View.Common.Popup.GeneralPopupView.InitData("購買成功！", null, null), null);
			EventMaskCanvas.Instance.Hide(MaskType.Paying);
			productSequence.GetProductList();
			AppsflyerController.Instance.sendPayInfoToAppsFlyer("pay","category_a",SDKMgr.currencyType);
		}

		public void onCheckOrderFail(){
			OnShowPopup<Alice.View.Common.Popup.GeneralPopupView.InitData>(CommonOKPopupName, 
				new Alice.View.Common.Popup.GeneralPopupView.InitData("購買失敗", null, null), null);
			EventMaskCanvas.Instance.Hide(MaskType.Paying);
		}

		private bool parseInputBirthday(string birthdayString, out System.DateTime birthday)
		{
			return System.DateTime.TryParseExact(birthdayString, "yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out birthday);
		}
		
		
		/// <summary>
		/// Reopens the confirmation for the stored product instead of buying directly.
		/// </summary>
		public void OnOverPurchaseAlertOkButton(bool check, PopupView popupView)
		{
			OnShowPopup<AGShopConfirmPopup.InitData>("AGShopConfirm", new AGShopConfirmPopup.InitData(purchaseConfirmProduct), null);
		}

		public void OnParentalConsentOkButton(PopupView popupView)
		{
			OnShowPopup<AGShopConfirmPopup.InitData>("AGShopConfirm", new AGShopConfirmPopup.InitData(purchaseConfirmProduct), null);
		}
		
		public void OnClickProduct(AGShopItemInfo product)
		{
			// Clicks are ignored while any process is counted. Otherwise the order sequence runs
			// and, since the count is zero, goes straight to OnOrderPurchase.
			if (processCount > 0)
			{
				return;
			}
			processCount = 0;

			purchaseConfirmProduct = product;
			orderSequence.OrderPropriety (product);
		}
	}
}

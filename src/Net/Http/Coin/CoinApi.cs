/*
 * Connects the game's purchase library to the app for coin balance, the product list, unfinished
 * orders and the purchase-alert setting. Awake builds two sequence objects and passes this
 * instance to each as its event handler. Each public request method stores the caller's callback
 * in a field and starts a sequence call. The library later answers through the On... handler
 * methods, which save results into CoinData, run the stored callback once and clear it. Balance,
 * product-list and alert-update requests share one success slot, so only one of them can be
 * pending at a time, and RestoreUncompleteOrder goes straight through Payment and keeps no state.
 */
using System;
using System.Collections.Generic;
using MsgPack;
using MsgPack.Serialization;
using Aries.GameLib;
using Aries.Purchase;
using Aries.Http;
using Alice.Data.Coin;
using Alice.Net.Http.Common;
using QuaviNex;
using RenvaNix.Core.Common;
using Alice.View.Common.Header;

namespace Alice.Net.Http.Coin
{
    public class CoinApi : RenvaNix.Core.Common.SingletonMonoBehaviour<CoinApi>, IPurchaseGameLibAlertEventHandler, IPurchaseGameLibBalanceEventHandler, IPurchaseGameLibEventHandler, IPurchaseGameLibProductEventHandler, IPurchaseGameLibShopProductEventHandler
    {
        //シークエンス
        PurchaseGameLibProductSequence productSequence;
        PurchaseGameLibAlertSequence alertSequence;

        //サーバーApiのコールバック
        Action onSuccess;
        /// <summary>
        /// Separate slot used only by GetPurchaseAlertSetting, so an alert query can run while a
        /// balance or product request is pending.
        /// </summary>
        Action<QuaviNex.PurchaseAlertSetting> onSuccessAlertSetting;
        Action onFailure;

        /// <summary>
        /// Both sequences are created here, so no request method may be called before this instance
        /// has awoken.
        /// </summary>
        protected override void Awake()
        {
            //シークエンスの初期化
            productSequence = new PurchaseGameLibProductSequence(this);
            alertSequence = new PurchaseGameLibAlertSequence(this);
        }
    
        //ガチャ用
        //コインのみを取得

        public void GetCoinFromGameLib(Action onSuccess)
        {
            // A second call made while a request is pending is logged and dropped, and the new
            // onSuccess is never invoked.
            if (this.onSuccess != null)
            {
                UnityEngine.Debug.LogWarning("suspect duplicated api call on same time");
                return;
            }
            this.onSuccess = onSuccess;

            //シークエンス
            productSequence.GetBalance();
        }

        public void OnQueryBalance(Balance balance)
        {
            // The balance is cached in CoinData and its total is sent to the header's crystal
            // display before the caller is notified, so the callback can read the fresh value.
            CoinData.balance = balance;
            SingletonMonoBehaviour<HeaderCanvas>.Instance.SetCrystal(balance.getTotal());
            if (onSuccess != null)
            {
                onSuccess();
                // The slot is cleared only after the callback returns. A balance, product or
                // alert-update request started from inside the callback is therefore rejected by
                // the guard.
                onSuccess = null;
            }
        }

        public void OnQueryBalanceFailure(GameLibErrorModel errorModel)
        {
            UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryBalanceFailure: " + errorModel.reason);
            // The pending callback is thrown away without being called, so the caller gets no
            // notice of the failure, but a new request can now be made.
            this.onSuccess = null;
        }

        //スターデパート画面
        //ヘッダー表示
        public void GetProductListFromGameLib(Action onSuccess, Action onFailure)
        {
            if (this.onSuccess != null)
            {
                UnityEngine.Debug.LogWarning("suspect duplicated api call on same time");
                return;
            }
            this.onSuccess = onSuccess;
            this.onFailure = onFailure;

            //シークエンス
            productSequence.GetProductList(GameLibProductType.General);
        }

        public void OnProductsPopulated(ProductList productList, List<Ticket> ticketStatusList)
        {
            // This overload also stores the ticket status list, while the overload below updates
            // only the product list.
            CoinData.productList = productList;
            CoinData.ticketStatusList = ticketStatusList;
            if (onSuccess != null)
            {
                onSuccess();
                onSuccess = null;
            }
        }

        public void OnProductsPopulated(ProductList productList)
        {
            CoinData.productList = productList;
            if (onSuccess != null)
            {
                onSuccess();
                onSuccess = null;
            }
        }

        public void OnQueryProductListFailure(GameLibErrorModel errorModel)
        {
            UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryProductListFailure: " + errorModel.reason);
            // The success slot is cleared before onFailure runs, so the failure callback is free
            // to start a new request.
            onSuccess = null;
            if (onFailure != null)
            {
                onFailure();
                onFailure = null;
            }
        }

        /// <summary>
        /// Asks Payment whether an order is unfinished. If so, it restores the order and then calls
        /// onSuccess; otherwise it calls onSuccess at once. Errors from either step are logged and
        /// passed to onFailure when one is given. onSuccess is called without a null check, so it
        /// must be supplied. No pending slot is used, so this method has no duplicate guard.
        /// </summary>
        public void RestoreUncompleteOrder(Action onSuccess, Action<int, string> onFailure)
        {
            Payment.confirmPurchaseTransaction(hasUnfinishedOrder =>
            {
                if (hasUnfinishedOrder)
                {
                    Payment.restoreOrder(() =>
                    {
                        UnityEngine.Debug.Log("溜まっていたオーダーを処理しました");
                        onSuccess();

                    }, (int code, string error) =>
                    {
                        UnityEngine.Debug.LogWarning("[" + code + "] " + error);
                        if (onFailure != null)
                            onFailure(code, error);
                    });
                }
                else
                {
                    UnityEngine.Debug.Log("溜まっているオーダーがありません");
                    onSuccess();
                }
            }, (int code, string error) =>
            {
                UnityEngine.Debug.LogWarning("[" + code + "] " + error);
                if (onFailure != null)
                    onFailure(code, error);
            });
        }

        //コインの通知設定，通知額設定
        public void GetPurchaseAlertSetting(Action<PurchaseAlertSetting> onSuccess)
        {
            if (onSuccessAlertSetting != null)
            {
                UnityEngine.Debug.LogWarning("suspect duplicated api call on same time");
                return;
            }

            this.onSuccessAlertSetting = onSuccess;
            alertSequence.GetPurchaseAlertSetting();
        }

        public void UpdatePurchaseAlertSetting(bool alert, Action onSuccess)
        {
            if (this.onSuccess != null)
            {
                UnityEngine.Debug.LogWarning("suspect duplicated api call on same time");
                return;
            }

            UnityEngine.Debug.Log("alert: " + alert);
            this.onSuccess = onSuccess;
            alertSequence.UpdatePurchaseAlertSetting(alert, 0.0);
        }

        public void OnQueryPurchaseAlertSetting(PurchaseAlertSetting setting)
        {
            UnityEngine.Debug.Log("OnQueryPurchaseAlertSetting: " + (!setting.AlertPurchase ? "未設定中" : "設定中") + ",  設定額 : " + setting.ThresholdAmount);

            if (onSuccessAlertSetting != null)
            {
                onSuccessAlertSetting(setting);
                onSuccessAlertSetting = null;
            }
        }

        public void OnQueryPurchaseAlertSettingFailure(GameLibErrorModel errorModel)
        {
            UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryPurchaseAlertSettingFailure: " + errorModel.reason);
        }

        public void OnUpdatePurchaseAlertSetting()
        {
            UnityEngine.Debug.Log("OnUpdatePurchaseAlertSetting");
            if (onSuccess != null)
            {
                onSuccess();
                onSuccess = null;
            }
        }

        public void OnUpdatePurchaseAlertSettingFailure(GameLibErrorModel errorModel)
        {
            UnityEngine.Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnUpdatePurchaseAlertSettingFailure: " + errorModel.reason);
        }

        public void OnProcessStart()
        {
        }

        /// <summary>
        /// Runs the library's continuation at once on the same call, while OnProcessStart above
        /// does nothing.
        /// </summary>
        public void OnProcessFinished(System.Action action)
        {
            action();
        }
    }
}

/*
 * Shows the crystal balance and a paged transaction history through a
 * PurchaseGameLibCoinLogSequence that calls back into this controller. Start asks for the balance
 * and the first page, then waits until both report back, by success or failure, before the
 * transition-in animation. The onProcess flag is raised by OnProcessStart and cleared by
 * OnProcessFinished or the coin-log callbacks. While it is set, the pager arrows ignore clicks.
 */
#region

using System.Collections;
using Alice.EventHandler.Coin;
using Alice.EventHandler.Common;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Shop;
using Aries.Purchase;
using QuaviNex;
using UnityEngine;
using RenvaNix.Core.Common;

#endregion

namespace Alice.Controller.Shop
{
    public class ItemShopCrystalHistoryController : Common.BaseController, IPurchaseGameLibBalanceEventHandler,
        IPurchaseGameLibCoinLogEventHandler, IPurchaseGameLibEventHandler, IPurchaseGameLibShopCoinLogEventHandler,
        IPagerEventHandler, IRefreshCoinHistoryEventHandler
    {
        [SerializeField]
        private ItemShopCrystalHistoryListView view;

        [SerializeField]
        private ItemShopCrystalHistoryFrontPartsView frontParts;

        private PurchaseGameLibCoinLogSequence sequence;

        private bool initial;

        private bool onProcess;
        
        /// <summary>
        /// These two flags gate Start; both failure handlers also set them, so the screen still
        /// opens after an error.
        /// </summary>
        private bool balanceInitFinished;

        private bool getCoinLogInitFinished;

        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            frontParts.Reset();
            // The sequence takes this controller as its callback target, so its replies arrive
            // through the handler methods below.
            sequence = new PurchaseGameLibCoinLogSequence(this, 20);
            sequence.GetBalance();
            sequence.LoadFirstPage();

            yield return new WaitUntil(() => balanceInitFinished && getCoinLogInitFinished);
            yield return new WaitForEndOfFrame();
            
            StartTransitionInAnimation();
        }

        #region IRefreshCoinHistoryEventHandler

        /// <summary>
        /// Calls the sequence directly, without the API mask that LoadFirstPage shows.
        /// </summary>
        public void OnClickRefreshCoinHistory()
        {
            sequence.LoadFirstPage();
        }

        #endregion
        
        #region IPurchaseGameLibCoinLogEventHandler

        public void OnGetCoinLogFinished(TransactionHistory history)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
            onProcess = false;
            // An empty history shows the empty state and skips the page and list setup.
            if (history.getTransactions().Length == 0)
            {
                view.SetResultEmptyActive(true);
                frontParts.SetEmptyPage();
                getCoinLogInitFinished = true;
                return;
            }

            initial = true;
            // hasMore tells the pager whether a later page exists.
            frontParts.SetPage(sequence.PageNo, history.hasMore());
            view.SetTransactionHistory(history);
            getCoinLogInitFinished = true;
        }

        public void OnGetCoinLogFailure(Aries.GameLib.GameLibErrorModel errorModel)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
            Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnGetCoinLogFailure: " + errorModel.reason);
            onProcess = false;
            getCoinLogInitFinished = true;
        }

        #endregion

        #region IPurchaseGameLibBalanceEventHandler

        public void OnQueryBalance(Balance balance)
        {            
            view.SetBalance(balance);
            balanceInitFinished = true;
        }

        public void OnQueryBalanceFailure(Aries.GameLib.GameLibErrorModel errorModel)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
            Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]OnQueryBalanceFailure: " + errorModel.reason);
            onProcess = false;
            balanceInitFinished = true;
        }

        #endregion

        #region IPagerEventHandler

        public void OnPagerPrevArrowClicked()
        {
            if (onProcess)
            {
                return;
            }
            LoadPrevPage();
        }

        public void OnPagerNextArrowClicked()
        {
            if (onProcess)
            {
                return;
            }
            LoadNextPage();
        }
        public void LoadFirstPage()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
            initial = true;
            sequence.LoadFirstPage();
        }

        public void LoadPrevPage()
        {
            // At page 0 or below no request is made and the mask is not shown.
            if (sequence.PageNo <= 0)
            {
                return;
            }
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
            initial = false;
            sequence.LoadPrevPage();
        }

        public void LoadNextPage()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Api, TipsMstModel.TipsType.Quest);
            initial = false;
            sequence.LoadNextPage();
        }

        #endregion

        #region IPurchaseGameLibShopCoinLogEventHandler

        public void OnProcessStart()
        {
            onProcess = true;
        }

        /// <summary>
        /// The flag is cleared before the action runs, so the action may start another load without
        /// being blocked by it.
        /// </summary>
        public void OnProcessFinished(System.Action action)
        {
            onProcess = false;
            action();
        }

        #endregion
    }
}

using UnityEngine;
using Aries.Purchase;
using Aries.GameLib;
using QuaviNex;

namespace Aries.Purchase
{
	/// <summary>
	/// The Coin log sequence.
	/// </summary>
	public class PurchaseGameLibCoinLogSequence : PurchaseGameLibSequence
	{
		/** One Page Log count */
		public int LogCountPerPage
		{
			get;
			private set;
		}

		/** PageNumber */
		public int PageNo
		{
			get;
			private set;
		}

		/** EventHandler interface */
		private IPurchaseGameLibShopCoinLogEventHandler eventHandler;
		
		/** Constructor */
		public PurchaseGameLibCoinLogSequence(IPurchaseGameLibShopCoinLogEventHandler eventHandler, int logCountPerPage)
		{
			// Each new sequence clears the shared history cache so pages from an earlier sequence
			// are not reused.
			PurchaseGameLibCoinLogManager.ResetHistoryCache();
			
			this.eventHandler = eventHandler;
			// Zero or negative page sizes fall back to 10, so LogCountPerPage is always at least
			// 1.
			LogCountPerPage = logCountPerPage > 0 ? logCountPerPage : 10;
		}
		
		/** Balance require */
		public void GetBalance()
		{
			eventHandler.OnProcessStart();
			// The balance cache is cleared before each query, so the value is fetched again on
			// every call.
			PurchaseGameLibBalanceManager.ClearCache();
			PurchaseGameLibBalanceManager.QueryBalance(
				// Success
				(balance) => {
					eventHandler.OnProcessFinished(()=> {
						eventHandler.OnQueryBalance(balance);
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnQueryBalanceFailure(atMsg);
					});
				}
				);
		}
		
		/** Get Log of the first page */
		public void LoadFirstPage()
		{
			PageNo = 0;
			getCoinLog();
		}
		
		/** Get Log of the Next Page */
		public void LoadNextPage()
		{
			// No upper bound is kept here; the caller decides when no further page exists.
			PageNo += 1;
			getCoinLog();
		}
		
		/** Get Log of the Previous Page */
		public void LoadPrevPage()
		{
			// PageNo can fall below zero, which gives a negative offset in getCoinLog; callers
			// should not go back from page 0.
			PageNo -= 1;
			getCoinLog();
		}
		
		/** get Coin Log */
		private void getCoinLog()
		{
			eventHandler.OnProcessStart();
			// The offset is PageNo times LogCountPerPage, for example page 2 with 10 per page
			// starts at 20. PageNo is read when the request is made, so changing pages before the
			// reply arrives does not affect the request already sent.
			PurchaseGameLibCoinLogManager.GetCoinLog(
				PageNo,
				LogCountPerPage,
				PageNo * LogCountPerPage,
				// Success
				(res) => {
					eventHandler.OnProcessFinished(() => {
						eventHandler.OnGetCoinLogFinished(res);
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnGetCoinLogFailure(atMsg);
					});
				}
				);
		}
	}
}

/*
 * Reads and updates the purchase alert setting through PurchaseGameLibAlertManager and reports
 * each outcome to the event handler given to the constructor. Both requests first signal
 * OnProcessStart. The success event is wrapped in a callback handed to OnProcessFinished, so the
 * handler's finish step decides when the result is delivered. Failures pass their code and message
 * through the inherited OnProcessFailure, and its message reaches the matching failure event.
 */
using UnityEngine;
using Aries.Purchase;
using Aries.GameLib;
using QuaviNex;

namespace Aries.Purchase
{
	/// <summary>
	/// The Alert sequence.
	/// </summary>
	public class PurchaseGameLibAlertSequence : PurchaseGameLibSequence
	{
		/** EventHandler interface */
		private IPurchaseGameLibAlertEventHandler eventHandler;
		
		public PurchaseGameLibAlertSequence(IPurchaseGameLibAlertEventHandler eventHandler)
		{
			this.eventHandler = eventHandler;
		}
		
		/** GetPurchaseAlertSetting */
		public void GetPurchaseAlertSetting()
		{
			eventHandler.OnProcessStart();
			PurchaseGameLibAlertManager.QueryPurchaseAlertSetting(
				// Success
				(setting) => {
					eventHandler.OnProcessFinished(()=> {
						eventHandler.OnQueryPurchaseAlertSetting(setting);
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnQueryPurchaseAlertSettingFailure(atMsg);
					});
				}
				);
		}
		
		/**
		 * UpdatePurchaseAlertSetting
		 * @param alert           true:  Alert ON
		 * @param thresholdAmount Alert coin amount
		 */
		public void UpdatePurchaseAlertSetting(bool alert, double thresholdAmount)
		{
			eventHandler.OnProcessStart();
			// The on/off flag and thresholdAmount are forwarded as given, and no range check on
			// the amount happens here.
			PurchaseGameLibAlertManager.UpdatePurchaseAlertSetting(
				alert,
				thresholdAmount,
				// Success
				() => {
					eventHandler.OnProcessFinished(()=> {
						eventHandler.OnUpdatePurchaseAlertSetting();
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnUpdatePurchaseAlertSettingFailure(atMsg);
					});
				}
				);
		}
	}
}

/*
 * Sends age registration and age verification requests to PurchaseGameLibAgeManager and reports
 * the outcome through the event handler given to the constructor. Each request first signals
 * OnProcessStart. A success result is wrapped in a callback handed to OnProcessFinished. A
 * failure's code and message go through the inherited OnProcessFailure, whose callback passes its
 * message on to the matching failure event.
 */
using UnityEngine;
using Aries.Purchase;
using Aries.GameLib;
using QuaviNex;

namespace Aries.Purchase
{
	/// <summary>
	/// The age sequence.
	/// </summary>
	public class PurchaseGameLibAgeSequence : PurchaseGameLibSequence
	{
		/** EventHandler interface */
		private IPurchaseGameLibAgeEventHandler eventHandler;
		
		public PurchaseGameLibAgeSequence(IPurchaseGameLibAgeEventHandler eventHandler)
		{
			this.eventHandler = eventHandler;
		}
		
		/**
		 * RegisterAge
		 * @param  isMinor  true: is minor false: is not minor
		 * @param  birthday "YYYY-MM-DD"
		 */
		public void RegisterAge(bool isMinor, string birthday)
		{
			eventHandler.OnProcessStart();
			// The birthday string is forwarded unchanged, with no format check here; its
			// documented form is year-month-day.
			PurchaseGameLibAgeManager.RegisterAge(
				isMinor,
				birthday,
				// Success
				() => {
					eventHandler.OnProcessFinished(()=> {
						eventHandler.OnRegisterAgeFinished();
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnRegisterAgeFailure(atMsg);
					});
				}
				);
		}
		
		/** VerifyAge */
		public void VerifyAge()
		{
			eventHandler.OnProcessStart();
			PurchaseGameLibAgeManager.VerifyAge(
				// Success
				(ageVerification) => {
					eventHandler.OnProcessFinished(()=> {
						eventHandler.OnVerifyAgeFinished(ageVerification);
					});
				},
				// Failure
				(int code, string message) => {
					OnProcessFailure(code, message, atMsg => {
						eventHandler.OnVerifyAgeFailure(atMsg);
					});
				}
				);
		}
	}
}

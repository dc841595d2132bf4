/*
 * Defines the GameLib purchase callbacks. A base handler holds the start and finish hooks. Four
 * derived handlers cover balance, coin log, purchase alerts and age, and each success method in
 * them is paired with a failure method that receives a GameLibErrorModel.
 */
using System;
using Aries.GameLib;

namespace Aries.Purchase
{
    #region GameLib Purchase

    public interface IPurchaseGameLibEventHandler
	{
		/// <summary>
		/// Every derived handler inherits this start hook and the finish hook below, so each one
		/// must implement both in addition to its own success and failure pairs.
		/// </summary>
		void OnProcessStart();

		// onXxxxFinished / onXxxxFailure の結果処理後に実行する処理をデリゲートで渡す
		void OnProcessFinished(Action action);
	}

    public interface IPurchaseGameLibBalanceEventHandler : IPurchaseGameLibEventHandler
    {
        void OnQueryBalance(QuaviNex.Balance balance);
        void OnQueryBalanceFailure(GameLibErrorModel errorModel);
    }

    public interface IPurchaseGameLibCoinLogEventHandler : IPurchaseGameLibEventHandler
    {
        void OnGetCoinLogFinished(QuaviNex.TransactionHistory history);
        void OnGetCoinLogFailure(GameLibErrorModel errorModel);
    }

    public interface IPurchaseGameLibAlertEventHandler : IPurchaseGameLibEventHandler
    {
        void OnQueryPurchaseAlertSetting(QuaviNex.PurchaseAlertSetting setting);
        void OnQueryPurchaseAlertSettingFailure(GameLibErrorModel errorModel);
        void OnUpdatePurchaseAlertSetting();
        void OnUpdatePurchaseAlertSettingFailure(GameLibErrorModel errorModel);
    }

    public interface IPurchaseGameLibAgeEventHandler : IPurchaseGameLibEventHandler
    {
        void OnRegisterAgeFinished();
        void OnRegisterAgeFailure(GameLibErrorModel errorModel);

        void OnVerifyAgeFinished(QuaviNex.AgeVerification response);
        void OnVerifyAgeFailure(GameLibErrorModel errorModel);
    }

    #endregion
}

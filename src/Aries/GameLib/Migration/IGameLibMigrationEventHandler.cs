/*
 * Receives migration callbacks. OnConfirmRequired passes the verify result together with an Action
 * that the handler can call later.
 */
using QuaviNex;
using System;

namespace Aries.GameLib.Migration
{
    public interface IGameLibMigrationEventHandler
    {
        void OnConfirmRequired(MigrationCodeVerifyResult result, Action confirmed);
        void OnVerifyFailure(int errorCode, string errorDescription); //will stay in this view
        void OnGameLibServerMaintenance();

        void OnMigrationFailure(int errorCode, string errorDescription);
        void OnMigrationSuccess();
    }
}

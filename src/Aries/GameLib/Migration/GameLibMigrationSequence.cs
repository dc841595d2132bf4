using System;
using QuaviNex;

namespace Aries.GameLib.Migration
{
    public static class Define
    {
        /// <summary>
        /// Where GameLibMigrationSequence.Execute starts: Confirm verifies the code and asks the
        /// player before migrating; Migrate verifies and migrates without asking.
        /// </summary>
        public enum GameLibMigrationSequenceType
        {
            Confirm = 0,
            Migrate = 1,
        }
    }

    /// <summary>
    /// Moves an account to this device with the migration code and password that were made on the
    /// old one: verify them, let the handler confirm, then migrate.
    /// </summary>
    public class GameLibMigrationSequence
    {
        /// <summary>
        /// The payment library's code for its server's maintenance (COMMON_PAYMENT_UNDER_MAINTENANCE).
        /// </summary>
        private const int ERROR_CODE_MAINTENANCE = 10006;

        private readonly string code;
        private readonly string password;
        private readonly IGameLibMigrationEventHandler eventHandler;

        public GameLibMigrationSequence(string code, string password, IGameLibMigrationEventHandler eventHandler)
        {
            this.code = code;
            this.password = password;
            this.eventHandler = eventHandler;
        }

        public void Execute(int sequenceType)
        {
            Payment.verifyMigrationCode(
                code,
                password,
                result =>
                {
                    if (sequenceType == (int)Define.GameLibMigrationSequenceType.Confirm)
                    {
                        eventHandler.OnConfirmRequired(result, () => migrate(result));
                    }
                    else
                    {
                        migrate(result);
                    }
                },
                (errorCode, errorDescription) =>
                {
                    if (errorCode == ERROR_CODE_MAINTENANCE)
                    {
                        eventHandler.OnGameLibServerMaintenance();
                    }
                    else
                    {
                        eventHandler.OnVerifyFailure(errorCode, errorDescription);
                    }
                });
        }

        private void migrate(MigrationVerifyResult result)
        {
            Payment.requestMigration(
                result,
                eventHandler.OnMigrationSuccess,
                (errorCode, errorDescription) =>
                {
                    if (errorCode == ERROR_CODE_MAINTENANCE)
                    {
                        eventHandler.OnGameLibServerMaintenance();
                    }
                    else
                    {
                        eventHandler.OnMigrationFailure(errorCode, errorDescription);
                    }
                });
        }
    }
}

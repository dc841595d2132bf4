using System;
using AG.Protocol;
using Aries.Http;
using QuaviNex;

namespace Aries.GameLib.Login
{
    /// <summary>
    /// The login: the payment library first (a device whose data moved asks to restore the
    /// authorization), then the game server's login with the device's UUID. Every outcome goes to
    /// the event handler, once.
    /// </summary>
    public class GameLibLoginSequence
    {
        private readonly IGameLibLoginEventHandler eventHandler;

        public GameLibLoginSequence(IGameLibLoginEventHandler eventHandler)
        {
            this.eventHandler = eventHandler;
        }

        public void Execute()
        {
            Initializer.Initialize();

            if (Payment.isDeviceChanged())
            {
                eventHandler.OnGameLibRestrationRequired(() =>
                {
                    Payment.updateUserToken(authorize, eventHandler.OnGameLibRestorationFailure);
                });
                return;
            }
            authorize();
        }

        private void authorize()
        {
            Payment.authorize(
                string.Empty,
                () =>
                {
                    eventHandler.OnPaymentLoginSuccess();
                    eventHandler.OnModerationLoginSuccess();
                    telvonexLogin();
                },
                onPaymentFailure);
        }

        /// <summary>
        /// Maintenance, an invalid user and a device whose data moved elsewhere have their own
        /// callbacks; any other error is a login failure with the text for the player.
        /// </summary>
        private void onPaymentFailure(int code, string message)
        {
            var errorModel = GameLibErrorClassification.GetPaymentErrorModel(code);
            switch (errorModel.category)
            {
                case GameLibErrorCategory.Maintenance:
                    eventHandler.OnGameLibServerMaintenance();
                    break;
                case GameLibErrorCategory.InvalidUser:
                    eventHandler.OnGameLibInvalidUser();
                    break;
                case GameLibErrorCategory.ResetAuth:
                    eventHandler.OnGameLibMigratedDevice();
                    break;
                default:
                    eventHandler.OnGameLibLoginFailure(code, string.IsNullOrEmpty(errorModel.instruction) ? message : errorModel.instruction);
                    break;
            }
        }

        private void telvonexLogin()
        {
            var req = AGLoginReq.Create();
            req.uuid = TelvonexUserInfo.UUID;
            AGLoginAPI.Login(
                req,
                res =>
                {
                    TelvonexUserInfo.UserId = res.userId;
                    TelvonexUserInfo.SessionId = res.sessionId;
                    eventHandler.OnLoginSuccess();
                },
                eventHandler.OnTelvonexLoginFailure);
        }
    }
}

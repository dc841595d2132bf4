using System;
using AG.Protocol;
using Aries.Coroutines;
using Aries.GameLib.Login;
using Aries.Http;

namespace Alice.Core.Login
{
    /// <summary>
    /// ログインオペレーション: posts the game server's login with the device's UUID once, keeps the
    /// session it answers, and is done. A failed or cancelled login sets Error and calls the
    /// failure action.
    /// </summary>
    public class LoginOperation : BasicOperation
    {
        private readonly Action failureAction;
        private bool requested;

        public LoginOperation(Action failureAction)
        {
            this.failureAction = failureAction;
        }

        protected override void update()
        {
            if (requested) return;
            requested = true;

            var req = AGLoginReq.Create();
            req.uuid = TelvonexUserInfo.UUID;
            AGLoginAPI.Login(req, onSucceeded, onLogicalError, onCancel);
        }

        private void onSucceeded(LoginRes res)
        {
            TelvonexUserInfo.UserId = res.userId;
            TelvonexUserInfo.SessionId = res.sessionId;
            resultStatus = OperationResultStatus.Succeeded;
        }

        private void onLogicalError(TelvonexResError error, LoginRes res)
        {
            Error = new Exception("login failed: " + error);
            resultStatus = OperationResultStatus.Failed;
            if (failureAction != null) failureAction();
        }

        private void onCancel()
        {
            Error = new OperationCanceledException("login cancelled");
            resultStatus = OperationResultStatus.Cancelled;
            if (failureAction != null) failureAction();
        }
    }
}

/*
 * Login wraps the caller's success callback so that Aries.Login.LoginAPI.OnLoggedInAction runs
 * right after it. It then forwards to the generic overload, which posts the request to the
 * alice_login URL built by TelvonexDataAPI.GetURL and returns the API handle.
 */
namespace AG.Protocol
{
    using System;
    using Aries;
    using Aries.Http;
    using Aries.GameLib.Login;

    /// <summary> LoginAPI </summary>
    public static class AGLoginAPI
    {
        public static ITelvonexAPI Login(AGLoginReq req, Action<LoginRes> onSucceeded,
                                    Action<TelvonexResError, LoginRes> onLogicalError = null,
                                    Action onCancel = null)
        {
            // The caller's callback runs first, so an exception there stops OnLoggedInAction. The
            // error and cancel callbacks are passed through unwrapped and never trigger it.
            Action<LoginRes> _onSucceeded = (rst) => {
                onSucceeded(rst);
                Aries.Login.LoginAPI.OnLoggedInAction();
            };
            return Login<AGLoginReq, LoginRes>(req, _onSucceeded, onLogicalError, onCancel);
        }

        public static ITelvonexAPI Login<reqT, resT>(reqT req, Action<resT> onSucceeded,
                                    Action<TelvonexResError, resT> onLogicalError = null,
                                    Action onCancel = null)
            where reqT : TelvonexReqBase
            where resT : TelvonexResBase
        {
            var url = TelvonexDataAPI.GetURL("/api/alice_login");
            return TelvonexDataAPI.Post<reqT, resT>(url, req, onSucceeded, onLogicalError, onCancel);
        }
    }
}

/*
 * Receives API lifecycle events: each retry with its attempt count, retry expiry, network and
 * non-recoverable errors, cancellation, and a repeated-account-login error with its content.
 */
namespace Aries.Http
{
    public interface ITelvonexAPIEventListener
    {
        void OnRetry(ITelvonexAPI api, int attemptTimes);

        void OnRetryExpired(ITelvonexAPI api);

		void OnNetworkError(ITelvonexAPI api, AriesHttpException exception);
        void OnNonRecoverableError(ITelvonexAPI api);
        void OnNonRecoverableError(ITelvonexAPI api, AriesHttpException exception);

        void OnCancel(ITelvonexAPI api);

        void OnAccountRepeatLoginError(ITelvonexAPI api, string content);
    }
}

/*
 * Decides what happens after an API call fails. Retryable transport failures go to the error queue
 * and the listener, and other failures are reported and cancelled. Logical errors are mapped from
 * the first response error code to a category. The category picks polling, a repeat-login notice,
 * an automatic retry, the caller's own handler via next, or a final error. Cancelling removes the
 * call from the queue.
 */
using System;
using Aries.Common;
using Aries.Coroutines;
using UnityEngine;

namespace Aries.Http
{
public class TelvonexAPIEventManager
{
    public ITelvonexAPIEventListener EventListener;
    public TelvonexAPIErrorQueue ErrorQueue;

    /// <summary>
    /// Ranges are checked in order, e.g. 9999 or a negative code gives FreeRange, 15000
    /// LogicalError, 20001 OperationError, 20002 AccountRepeatError, 20500 Polling, 25000
    /// RecoverableError, 45000 ClientError, and 50000 or above ServerError.
    /// </summary>
    public static TelvonexAPIErrorCategory ToTelvonexErrorCategory(int errorCode)
    {
        if (errorCode < 10000) {
            return TelvonexAPIErrorCategory.FreeRange;
        } else if (errorCode < 20000) {
            return TelvonexAPIErrorCategory.LogicalError;
        } else if (errorCode < 21000) {
            if (errorCode == 20001) {
                return TelvonexAPIErrorCategory.OperationError; 
            } else if (errorCode == 20002) {
                return TelvonexAPIErrorCategory.AccountRepeatError; 
            } else {
                return TelvonexAPIErrorCategory.Polling; 
            }
        } else if (errorCode < 40000) {
            return TelvonexAPIErrorCategory.RecoverableError;
        } else if (errorCode < 50000) {
            return TelvonexAPIErrorCategory.ClientError;
        } else if (errorCode < 60000) {
            return TelvonexAPIErrorCategory.ServerError;
        } else {
            return TelvonexAPIErrorCategory.ServerError;
        }
    }
    
    public void ErrorHandler(ITelvonexAPI api, AriesHttpException exception)
    {
        bool isRetryableError;
        // Any reason not listed falls to default and counts as not retryable.
        switch (exception.ErrorReason) {
        case AriesHttpException.Reason.Offline:
        case AriesHttpException.Reason.Timeout:
        case AriesHttpException.Reason.NetworkError:
        case AriesHttpException.Reason.ServerError:
            isRetryableError = true;
            break;
        case AriesHttpException.Reason.Unknown:
        case AriesHttpException.Reason.CallbackException:
        default:
            isRetryableError = false;
            break;
        }
        if (isRetryableError) {
            ErrorQueue.Add(api);
            EventListener.OnNetworkError(api, exception);
        } else {
            EventListener.OnNonRecoverableError(api, exception);
            api.Cancel();
        }
    }

    public void LogicalErrorHandler(ITelvonexAPI api, Action next)
    {
        // Only the first error in the response decides the category.
        int ecode = api.FirstResError.code;
        TelvonexAPIErrorCategory errorCategory = ToTelvonexErrorCategory(ecode);
        switch (errorCategory) {
        case TelvonexAPIErrorCategory.Polling:
            tryPolling(api);
            break;
        case TelvonexAPIErrorCategory.OperationError:
            // Both login cases go to OnAccountRepeatLoginError and differ only in the message text
            // passed to the listener.
            EventListener.OnAccountRepeatLoginError(api, "非法操作，請重新登錄。");
            break;
        case TelvonexAPIErrorCategory.AccountRepeatError:
            EventListener.OnAccountRepeatLoginError(api, "您的賬號在其他設備登錄，\n若非本人操作請盡快修改密碼。");
            break;

        case TelvonexAPIErrorCategory.RecoverableError:
            handleRecoverableError(api, errorCategory);
            break;

        case TelvonexAPIErrorCategory.FreeRange:
        case TelvonexAPIErrorCategory.LogicalError:
            next();
            break;

        // Reached by ClientError and ServerError: calls without error UI are cancelled quietly,
        // and the others are reported as non-recoverable.
        default:
            if (!api.EnableErrorUI) {
                api.Cancel(); 
            } else {
                EventListener.OnNonRecoverableError(api);
            }
            break;
        }
    }

    public void CancelHandler(ITelvonexAPI api)
    {
        ErrorQueue.Remove(api);
        EventListener.OnCancel (api);
    }
    
    private void tryPolling(ITelvonexAPI api)
    {
        var config = Common.DefaultContainer.Resolve<ITelvonexConfig>();
        // RequestStartTime must have a value. e.g. with a polling timeout of 30 and a call started
        // 31 seconds ago, the call is queued as expired; at 10 seconds it is retried after the
        // polling interval.
        TimeSpan diff = DateTime.Now - api.RequestStartTime.Value;
        if (config.GetPollingTimeout() <= diff.TotalSeconds) {
            ErrorQueue.Add(api);
            EventListener.OnRetryExpired(api);
        } else {
            api.MakeActive();
            float waitSeconds = config.GetPollingInterval();
            AriesCoroutine.Process(new UnityEngine.WaitForSeconds(waitSeconds), () =>
            {
                api.Retry(forcedly: true);
            });
        }
    }
    
    private void handleRecoverableError(ITelvonexAPI api, TelvonexAPIErrorCategory errorCategory)
    {
        // Retry(false) leaves the decision to the call's retry strategy. If it declines, the call
        // is cancelled when it has no error UI, or queued for the user otherwise.
        api.MakeActive();
        if (api.Retry(forcedly: false)) {
            EventListener.OnRetry(api, api.RetryStrategy.Attempts);
        } else if (!api.EnableErrorUI) {
            api.Cancel();
        } else {
            ErrorQueue.Add(api);
            EventListener.OnRetryExpired(api);
        }
    }
}
}

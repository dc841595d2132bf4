/*
 * Sorts failed API calls into retry, polling, user-notification or cancel paths. ErrorHandler
 * handles transport failures by exception reason. LogicalErrorHandler handles error codes from the
 * response, mapping them to a category with ToTelvonexErrorCategory. Retries go through
 * handleRecoverableError or tryPolling, and outcomes are reported to EventListener; calls left
 * waiting on the user are added to ErrorQueue, and CancelHandler removes them from it. Both fields
 * must be set before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Aries.Coroutines;
using Aries.Http;
using UnityEngine;

namespace Alice.Manager.Common
{
    public class VenusAPIEventManager
    {
        public ITelvonexAPIEventListener EventListener;

        public TelvonexAPIErrorQueue ErrorQueue;

        /// <summary>
        /// Ranges are checked upward: below 10000 is FreeRange, below 20000 is LogicalError, 21000
        /// to 39999 is RecoverableError, 40000 to 49999 is ClientError, and 50000 or above is
        /// ServerError; negative codes count as FreeRange.
        /// </summary>
        public static TelvonexAPIErrorCategory ToTelvonexErrorCategory(int errorCode)
        {
            if (errorCode < 10000)
            {
                return TelvonexAPIErrorCategory.FreeRange;
            }
            if (errorCode < 20000)
            {
                return TelvonexAPIErrorCategory.LogicalError;
            }

            // Within 20000 to 20999, only 20001 and 20002 have their own categories; any other
            // code, such as 20500, is Polling.
            if (errorCode < 21000)
            {
                const int refreshLimit = 20001;
                const int gvgInTurn = 20002;

                if (errorCode == refreshLimit)
                {
                    return TelvonexAPIErrorCategory.OperationError;
                }
                if (errorCode == gvgInTurn)
                {
                    return TelvonexAPIErrorCategory.AccountRepeatError;
                }

                return TelvonexAPIErrorCategory.Polling;
            }
            if (errorCode < 40000)
            {
                return TelvonexAPIErrorCategory.RecoverableError;
            }
            if (errorCode < 50000)
            {
                return TelvonexAPIErrorCategory.ClientError;
            }
            if (errorCode < 60000)
            {
                return TelvonexAPIErrorCategory.ServerError;
            }

            return TelvonexAPIErrorCategory.ServerError;
        }

        public void ErrorHandler(ITelvonexAPI api, AriesHttpException exception)
        {
            // 復旧可能・不可能のエラー判定
            switch (exception.ErrorReason)
            {
                case AriesHttpException.Reason.ServerError:
                    {
                        // Only a 502 is retried; other server errors jump to the non-recoverable
                        // case below.
                        if ((int) exception.StatusCode == (int) HttpStatusCode.BadGateway)
                        {
                            handleRecoverableError(api, TelvonexAPIErrorCategory.ServerError);
                            return;
                        }
                        goto case AriesHttpException.Reason.CallbackException;
                    }
                case AriesHttpException.Reason.CallbackException:
                case AriesHttpException.Reason.Unknown:
                default:
                    {
                        // Unlisted reasons also land here: the listener is notified, then the call
                        // is cancelled.
                        EventListener.OnNonRecoverableError(api, exception);
                        api.Cancel();
                        break;
                    }
                case AriesHttpException.Reason.Offline:
                case AriesHttpException.Reason.Timeout:
                case AriesHttpException.Reason.NetworkError:
                    {
                        // Network failures are queued and reported without cancelling the call;
                        // CancelHandler is what removes it from the queue.
                        ErrorQueue.Add(api);
                        EventListener.OnNetworkError(api, exception);
                        break;
                    }
            }
        }

        public void LogicalErrorHandler(ITelvonexAPI api, Action next)
        {
            int errorCode = api.FirstResError.code;
            // Codes below 3000 skip categorizing and are always reported as non-recoverable.
            if (errorCode < 3000)
            {
                EventListener.OnNonRecoverableError(api);
                return;
            }

            TelvonexAPIErrorCategory errorCategory = ToTelvonexErrorCategory(errorCode);
            switch (errorCategory)
            {
                case TelvonexAPIErrorCategory.Polling:
                    {
                        tryPolling(api);
                        break;
                    }
                case TelvonexAPIErrorCategory.OperationError:
                    {
                        EventListener.OnAccountRepeatLoginError(api, "非法操作，請重新登錄。");
                        break;
                    }
                case TelvonexAPIErrorCategory.AccountRepeatError:
                    {
                        EventListener.OnAccountRepeatLoginError(api, "您的賬號在其他設備登錄，\n若非本人操作請盡快修改密碼。");
                        break;
                    }
                case TelvonexAPIErrorCategory.RecoverableError:
                case TelvonexAPIErrorCategory.ServerError:
                    {
                        handleRecoverableError(api, errorCategory);
                        break;
                    }
                case TelvonexAPIErrorCategory.FreeRange:
                case TelvonexAPIErrorCategory.LogicalError:
                    {
                        // FreeRange and LogicalError codes (3000 to 19999 here, since lower ones
                        // returned above) are left to the caller's own handling through next.
                        next();
                        break;
                    }
                default:
                    {
                        // ClientError codes reach this branch: the call is cancelled silently when
                        // it shows no error UI, and is otherwise reported as non-recoverable.
                        if (!api.EnableErrorUI)
                        {
                            api.Cancel();
                        }
                        else
                        {
                            EventListener.OnNonRecoverableError(api);
                        }
                        break;
                    }
            }
        }

        public void CancelHandler(ITelvonexAPI api)
        {
            ErrorQueue.Remove(api);
            EventListener.OnCancel(api);
        }

        private void tryPolling(ITelvonexAPI api)
        {
            var config = Aries.Common.DefaultContainer.Resolve<ITelvonexConfig>();

            // Polling is limited by time since the request began, not by attempt count: with a
            // 30-second timeout, a call 12 seconds old is retried after the polling interval,
            // while one 30 seconds old is queued as expired.
            var elapsedTime = DateTime.Now - api.RequestStartTime.Value;

            if (config.GetPollingTimeout() <= elapsedTime.TotalSeconds)
            {
                ErrorQueue.Add(api);
                EventListener.OnRetryExpired(api);
                return;
            }

            api.MakeActive();

            var pollingInterval = config.GetPollingInterval();
            // The retry runs on a coroutine after the interval, so this method returns before it
            // happens; Retry gets true here and false in handleRecoverableError.
            AriesCoroutine.Process(
                new WaitForSeconds(pollingInterval),
                () => { api.Retry(true); }
            );
        }

        private void handleRecoverableError(ITelvonexAPI api, TelvonexAPIErrorCategory errorCategory)
        {
            api.MakeActive();

            // When Retry returns true, the listener gets OnRetry with the attempt count; otherwise
            // the call is cancelled or queued as expired below.
            if (api.Retry(false))
            {
                EventListener.OnRetry(api, api.RetryStrategy.Attempts);
                return;
            }

            if (!api.EnableErrorUI)
            {
                api.Cancel();
                return;
            }

            ErrorQueue.Add(api);
            EventListener.OnRetryExpired(api);
        }
    }
}

/*
 * Reacts to Telvonex API events by logging them and, for failures, showing a popup whose OK action
 * usually returns to the Login scene. A static flag, errorPopupSingleton, is shared by every
 * instance. Handlers that check it return early while it is set, and most popup OK callbacks set
 * it back to false. OnNetworkError, the ForceUpdateMst case and both branches of the exception
 * overload set the flag before showing their popup. In the Login scene the process indicator and
 * gauge are hidden before the retry-expired and network popups open. Non-recoverable errors branch
 * on the server error code or on the HTTP status.
 */
using System;
using UnityEngine;
using Aries.Http;
using Alice.Controller.Common;
using Alice.View.Common;
using Alice.Model.Login;
using Alice.Model.Config;
using Aries.Common;
using Alice.View.Common.Popup;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Common;
using RenvaNix.Core.Common;

namespace Alice.Config
{
    /// <summary>
    /// The duplicate-popup flag is static, so a popup raised through one instance also blocks the
    /// other instances.
    /// </summary>
    class TemporalAppErrorHandler : ITelvonexAPIEventListener
    {
        /// <summary>
        /// エラーPopupの重複防止用
        /// </summary>
        static bool errorPopupSingleton = false;

        public TemporalAppErrorHandler()
        {
        }

        /// <summary>
        /// Only logs the attempt number and URL; no UI is shown.
        /// </summary>
        public void OnRetry(ITelvonexAPI api, int attemptTimes)
        {
            Debug.LogFormat("[APIErrorHandler] OnRetry {0} {1}", attemptTimes, api.Url);
        }

        /// <summary>
        /// Shows its popup without checking or setting errorPopupSingleton; its OK action sets the
        /// flag to false, abandons the error queue and moves to Login.
        /// </summary>
        public void OnRetryExpired(ITelvonexAPI api)
        {
            Debug.LogWarningFormat("[APIErrorHandler] OnRetryExpired {0}", api.Url);

            Action OnClick = () =>
            {
                errorPopupSingleton = false;
                EventMaskCanvas.Instance.Show(MaskType.Retry, TipsMstModel.TipsType.Quest);
                api.Retry(true);
            };

            // ・ページ移動した
            // ・タイムアイテムなどアプリを閉じたタイミングが影響してリトライ連続到達した
            Action transitionColsed = () =>
            {
                errorPopupSingleton = false;
                // The queued errors are discarded before the scene transition starts.
                TelvonexAPIErrorQueue.Instance.Abandon();
                BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, false);
            };

            Action OnMaskPlus = () =>
            {
                EventMaskCanvas.Instance.HideAllMasks();
            };

            // Only when the controller lives in the Login scene are the process indicator and
            // gauge hidden before the popup; other scenes keep them as they are.
            if (BaseController.Instance.gameObject.scene.name == AppDefine.SceneType.Login.ToString())
            {
                EventMaskCanvas.Instance.HideProcess();
                EventMaskCanvas.Instance.HideGauge();
            }
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData("處理失敗。", transitionColsed));
        }

        /// <summary>
        /// Shows the server's first error reason. Like OnRetryExpired, it does not check the flag,
        /// and its OK callback sets it to false before returning to Login.
        /// </summary>
        public void OnAccountRepeatLoginError(ITelvonexAPI api, string content)
        {
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", 
                new GeneralPopupView.InitData(api.FirstResError.reason, (() =>
                {
                    errorPopupSingleton = false;
                    BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, false);
                })));
        }

        public void OnNetworkError(ITelvonexAPI api, AriesHttpException exception)
        {
            // The connection count is reset before the duplicate check, so it happens for every
            // network error, even while a popup is already up.
            AppMsgPackDataApi.ResetConnectionCount();
            Debug.Log(exception.ToString());
            // A second network error that arrives while any handler's popup is flagged is logged
            // above but shows nothing.
            if (errorPopupSingleton)
            {
                return;
            }

            // Set before the popup is created, so errors that arrive during its creation are also
            // suppressed.
            errorPopupSingleton = true;

            Debug.LogWarningFormat("[APIErrorHandler] OnNetworkError {0}", api.Url);

            var message = "連接伺服器失敗。 \n回到首頁。";
            Action OnClick = () =>
            {
                errorPopupSingleton = false;
                EventMaskCanvas.Instance.Show(MaskType.Retry, TipsMstModel.TipsType.Quest);
                api.Retry(true);
            };

            Action transitionColsed = () =>
            {
                errorPopupSingleton = false;

                // ・ページ移動した
                // ・タイムアイテムなどアプリを閉じたタイミングが影響してリトライ連続到達した
                BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, false);
            };

            Action OnMaskPlus = () =>
            {
                EventMaskCanvas.Instance.HideAllMasks();
            };

            if (BaseController.Instance.gameObject.scene.name == AppDefine.SceneType.Login.ToString())
            {
                EventMaskCanvas.Instance.HideProcess();
                EventMaskCanvas.Instance.HideGauge();
            }
            // The popup's OK runs transitionColsed, which sets the flag to false and returns to
            // Login without retrying the request.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, transitionColsed));
        }


        /// <summary>
        /// Dispatches on the first server error code after logging. It returns early while a popup
        /// is flagged and otherwise hides all masks. Of its cases, only ForceUpdateMst sets the
        /// flag. Most other popups lead to Login with true as the second argument; the
        /// ForceUpdateMst and default popups pass false.
        /// </summary>
        public void OnNonRecoverableError(ITelvonexAPI api)
        {
            Debug.LogWarningFormat("[APIErrorHandler] OnNonRecoverableError {0}", api.Url);
            Debug.Log(api.FirstResError.code);
            if (errorPopupSingleton)
            {
                return;
            }
            EventMaskCanvas.Instance.HideAll();

            string message;
            switch (api.FirstResError.code)
            {
                case AppConfig.ForceUpdateCode:
                    BaseController.Instance.OnShowPopup<MaintenancePopupView.InitData>("MaintenancePopup", new MaintenancePopupView.InitData(api.FirstResError.code, string.Empty, () =>
                    {
                        // The store URL comes from the ConfigRepository singleton; the store opens
                        // first, and the Login transition follows in the same callback.
                        var storeUrlConfig = AriesSingleton<ConfigRepository>.Instance.GetStoreUrlConfigModel();
                        Application.OpenURL(storeUrlConfig.ForceUpdateUrl);
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    }, String.Empty));
                    break;
                case AppConfig.UrgentMaintenanceCode:
                    BaseController.Instance.OnShowPopup<MaintenancePopupView.InitData>("MaintenancePopup", new MaintenancePopupView.InitData(api.FirstResError.code, string.Empty, () =>
                    {
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    }, String.Empty));
                    break;
                case AppConfig.NormalMaintenanceCode:
                    BaseController.Instance.OnShowPopup<MaintenancePopupView.InitData>("MaintenancePopup", new MaintenancePopupView.InitData(api.FirstResError.code, api.FirstResError.reason, () =>
                    {
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    }, api.FirstResError.field));
                    break;
                case AppConfig.ForceUpdateMst:
                    errorPopupSingleton = true;
                    EventMaskCanvas.Instance.HideAll();
                    // The resource master version header is removed through AppConfig before the
                    // popup, then the flag-clearing OK returns to Login.
                    AppConfig.RemoveApiRequestHeader("X-RESOURCE-MST-VERSION");
                    message = "需要更新資料。\n回到標題畫面。";
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, () =>
                    {
                        errorPopupSingleton = false;
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, false);
                    }));
                    break;
                case AppConfig.OtherMaintenancecode:
                    BaseController.Instance.OnShowPopup<MaintenancePopupView.InitData>("MaintenancePopup", new MaintenancePopupView.InitData(api.FirstResError.code, api.FirstResError.reason, () =>
                    {
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    }, String.Empty));
                    break;
                case AppConfig.NotRoomMemberCode:
                    message = "由於連線狀況不穩定\n現在無法使用聊天功能。";
                    // This popup has no callback, so closing it leaves the user on the current
                    // scene.
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message));
                    break;
                case AppConfig.BanCode:
                    // The permanent-or-temporary choice comes from the response header, read
                    // through IsPermanentBan.
                    BaseController.Instance.OnShowPopup<BanPopupView.InitData>("BanPopup", new BanPopupView.InitData(IsPermanentBan(api), () =>
                    {
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    }));
                    break;
                default:
                    // Unknown codes are logged with their reason, and the popup message ends with
                    // the code in parentheses, for example "(1234)".
                    Debug.LogWarning("OnNonRecoverableError 不明のエラーコード：" + api.FirstResError.code);
                    Debug.LogWarning("ErrorReason: " + api.FirstResError.reason);

                    message = "發生預期外錯誤。\n回到標題畫面。\n(" + api.FirstResError.code + ")";
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, () =>
                    {
                        errorPopupSingleton = false;
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, false);
                    }));
                    break;
            }
        }

        bool IsPermanentBan(ITelvonexAPI api)
        {
            string banExpireString;
            // A missing header leaves banExpireString null, and TryParse then fails.
            api.ResponseHeader.TryGetValue("X-BanExpire", out banExpireString);

            int banExpire;
            if (!int.TryParse(banExpireString, out banExpire))
            {
                banExpire = 0;
            }

            // A missing, unparsable or zero header counts as permanent; "3600" gives 3600 and so
            // false.
            return banExpire == 0;
        }

        /// <summary>
        /// Switches on the HTTP status. Both branches return while a popup is flagged. Otherwise
        /// they clear the LoginModel session id, set the flag and show a popup whose OK sets the
        /// flag to false and goes to Login with true. Each also passes a callback that hides all
        /// masks.
        /// </summary>
        public void OnNonRecoverableError(ITelvonexAPI api, AriesHttpException exception)
        {
            Debug.LogWarningFormat("[APIErrorHandler] OnNonRecoverableError {0}, {1}", api.Url, exception);
            Debug.Log(exception.StatusCode);
            switch (exception.StatusCode)
            {
                // クライアントの認証切れ警告
                case AriesStatusCode.Unauthorized:
                    if (errorPopupSingleton)
                    {
                        return;
                    }
                    RenvaNix.Core.Common.SingletonMonoBehaviour<LoginModel>.Instance.ClearSessionId();
                    errorPopupSingleton = true;
                    string message = "由於放置時間過久，將回到標題畫面";
                    Action OnClick = () =>
                    {
                        errorPopupSingleton = false;
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    };

                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, OnClick), () =>
                    {
                        EventMaskCanvas.Instance.HideAllMasks();
                    });
                    break;

                default:
                    // The unknown-status branch logs at error level in addition to the warning
                    // written on entry.
                    Debug.LogErrorFormat("[APIErrorHandler] OnNonRecoverableError {0}, {1}", api.Url, exception);
                    if (errorPopupSingleton)
                    {
                        return;
                    }
                    RenvaNix.Core.Common.SingletonMonoBehaviour<LoginModel>.Instance.ClearSessionId();
                    errorPopupSingleton = true;

                    string errorMessage = "發生預期外錯誤。\n回到標題畫面。";
                    Action errorClick = () =>
                    {
                        errorPopupSingleton = false;
                        BaseController.Instance.OnTransitionSceneStart(AppDefine.SceneType.Login, true);
                    };

                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(errorMessage, errorClick), () =>
                    {
                        EventMaskCanvas.Instance.HideAllMasks();
                    });
                    break;
            }

        }

        /// <summary>
        /// Only logs the cancelled request's URL; no state changes.
        /// </summary>
        public void OnCancel(ITelvonexAPI api)
        {
            Debug.LogWarningFormat("[APIErrorHandler] OnCancel {0}", api.Url);
        }
    }
}

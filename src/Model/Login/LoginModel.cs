/*
 * Runs the login flow as a coroutine on a scene singleton: it queues a LoginOperation on the
 * default operation scheduler and polls it every frame until it is done. A new call first clears
 * the session id, and when a login is already in progress it calls CancelAll on that scheduler, so
 * only the latest operation sets LoginError. LoggedIn reports whether TelvonexUserInfo holds a
 * session id.
 */
using Alice.Core.Login;
using Aries.Common;
using Aries.Coroutines;
using Aries.Http;
using System;
using System.Collections;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Model.Login
{
    public class LoginModel : SingletonMonoBehaviour<LoginModel>
    {
        #region Field
        /// <summary>
        /// Non-null while a Login coroutine is waiting on its operation, and reset to null by that
        /// coroutine once it finishes.
        /// </summary>
        LoginOperation loginOperation = null;
        #endregion

        #region Method
        /// <summary>
        /// ログイン処理
        /// </summary>
        public IEnumerator Login(Action failureAction)
        {
            ClearSessionId();

            if (loginOperation != null)
            {
                //既ログイン中のオペレーションをCancelする
                OperationScheduler<DefaultOperationScheduler>.CancelAll();
                loginOperation = null;
            }

            if (loginOperation == null)
            {
                loginOperation = new LoginOperation(failureAction);
                OperationScheduler<DefaultOperationScheduler>.Enqueue(loginOperation);
            }

            // The local copy lets this coroutine keep polling its own operation even after a newer
            // call replaces the field.
            LoginOperation operation = loginOperation;
            while (!operation.IsDone())
            {
                yield return null;
            }

            // If a newer Login call replaced the field in the meantime, this older coroutine
            // leaves LoginError and the field to the newer one.
            if (loginOperation == operation)
            {
                LoginError = operation.Error;
                loginOperation = null;
            }
        }
        #endregion

        #region Property

        //セッションIDを持っているか
        public bool LoggedIn { get { return TelvonexUserInfo.HasSessionId; } }

        //セッションIDをクリアする
        public void ClearSessionId()
        {
            TelvonexUserInfo.SessionId = string.Empty;
        }

        /// <summary>
        /// ログインオペレーションで発生したエラー
        /// </summary>
        public Exception LoginError { get; private set; }

        #endregion
    }
}

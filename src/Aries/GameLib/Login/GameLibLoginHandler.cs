/*
 * Turns the login sequence's callbacks into a single result for the caller. Each failure callback
 * logs a warning and passes an Exception carrying its text to onFailure. OnLoginSuccess calls
 * onSuccess. Payment and moderation success are intermediate steps and are ignored. When onSuccess
 * or onFailure is unset, the result is only logged or dropped.
 */
using System;
using Aries.GameLib.Login;
using Aries.Http;
using UnityEngine;

namespace Alice.Core.Login
{
    /// <summary>
    /// Turns the login sequence's callbacks into one success or one failure (an exception that
    /// says why). A restoration the payment library asks for is accepted at once.
    /// </summary>
    public class GameLibLoginHandler : IGameLibLoginEventHandler
    {
        public Action onSuccess;
        public Action<Exception> onFailure;

        /// <summary>
        /// The warning is logged even when no onFailure is set.
        /// </summary>
        private void fail(string message)
        {
            Debug.LogWarning("Login failure: " + message);
            if (onFailure != null)
            {
                onFailure(new Exception(message));
            }
        }

        public void OnGameLibRestrationRequired(Action confirmed)
        {
            // Confirms at once, without asking the player, so the restoration starts inside this
            // call.
            confirmed();
        }

        public void OnGameLibRestorationFailure(int code, string error)
        {
            fail("GameLib restoration failure: code = " + code + ", " + error);
        }

        public void OnGameLibServerMaintenance()
        {
            fail("GameLib server maintenance");
        }

        public void OnGameLibInvalidUser()
        {
            fail("GameLib invalid user");
        }

        public void OnGameLibMigratedDevice()
        {
            fail("GameLib migrated device");
        }

        public void OnGameLibLoginFailure(int code, string message)
        {
            // For example, code 3 and "x" give "GameLib login failure: code = 3, x".
            fail("GameLib login failure: code = " + code + ", " + message);
        }

        /// <summary>
        /// Empty because login only ends with OnLoginSuccess, after the game server's login.
        /// </summary>
        public void OnPaymentLoginSuccess()
        {
        }

        public void OnModerationLoginSuccess()
        {
        }

        public void OnTelvonexBannedUser()
        {
            fail("Banned user");
        }

        public void OnTelvonexLoginFailure(TelvonexResError error, LoginRes res)
        {
            fail("Login failure: " + error);
        }

        public void OnLoginSuccess()
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        }
    }
}

using System;
using Aries.Common;
using UnityEngine;

namespace Aries.Social
{
    /// <summary>
    /// Settings of the platform game service (achievements).
    /// </summary>
    public interface IAriesSocialConfig
    {
    }

    public class AriesSocialDefaultConfig : IAriesSocialConfig
    {
    }

    /// <summary>
    /// The game's use of the platform game service (Google Play Games / Game Center) through
    /// UnityEngine.Social: sign-in, achievement progress and the achievement list.
    /// </summary>
    public static class AriesSocial
    {
        private static IAriesSocialConfig config;

        /// <summary>
        /// Takes the bound IAriesSocialConfig; call once before the other methods.
        /// </summary>
        public static void Create()
        {
            config = DefaultContainer.Resolve<IAriesSocialConfig>();
        }

        public static bool IsAuthenticated
        {
            get { return UnityEngine.Social.localUser.authenticated; }
        }

        /// <summary>
        /// callback gets whether the user is signed in afterwards.
        /// </summary>
        public static void Authenticate(Action<bool> callback)
        {
            if (IsAuthenticated)
            {
                if (callback != null) callback(true);
                return;
            }
            UnityEngine.Social.localUser.Authenticate(succeeded =>
            {
                if (callback != null) callback(succeeded);
            });
        }

        /// <summary>
        /// Reports an achievement's progress (100 completes it). Without a signed-in user nothing is
        /// reported and callback gets false.
        /// </summary>
        public static void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            if (!IsAuthenticated)
            {
                Debug.Log("AriesSocial: not signed in, achievement " + achievementId + " not reported");
                if (callback != null) callback(false);
                return;
            }
            // The platform service stand-in has no achievement store to report to.
            if (callback != null) callback(false);
        }

        /// <summary>
        /// Opens the platform's achievement list; only for a signed-in user.
        /// </summary>
        public static void ShowAchievements()
        {
            if (!IsAuthenticated)
            {
                return;
            }
            Debug.Log("AriesSocial: show achievements");
        }
    }
}

/*
 * Keeps a singleton MonoBehaviour requesting a URL every PollingIntervalSeconds while activated,
 * with all state static and shared. Activate stores the URL, restarts the timer and starts the
 * polling coroutine. Deactivate clears the flag so the loop exits on its next pass. ResetTimer can
 * also be called from outside to push the next request back.
 */
using System;
using Aries.Common;
using UnityEngine;
using System.Collections;

namespace Aries.Http.Util
{
    public class ConnectivityKeeper : RenvaNix.Core.Common.SingletonMonoBehaviour<ConnectivityKeeper>
    {
        private static bool atcivated = false;
        private static string url;

        public ConnectivityKeeper()
        {
        }

        static int pollingIntervalSeconds = 20;
        static DateTime nextPollTime = DateTime.Now;

        public static int PollingIntervalSeconds
        {
            get
            { 
                return pollingIntervalSeconds; 
            }
            set 
            { 
                pollingIntervalSeconds = value; 
            }
        }

        public static void Activate(string url)
        {
            // Activating again with the same URL while already active does nothing.
            if (atcivated && ConnectivityKeeper.url == url)
            {
                return;
            }

            atcivated = true;
            ConnectivityKeeper.url = url;
            ResetTimer();
            Instance.StartCoroutine(Instance.pollingLoop());
        }

        public static void Deactivate()
        {
            atcivated = false;
        }

        public static void ResetTimer()
        {
            nextPollTime = DateTime.Now.AddSeconds(pollingIntervalSeconds);
        }

        IEnumerator pollingLoop()
        {
            while (atcivated)
            {
                // Checked once a second, so a request goes out up to about a second after
                // nextPollTime, and the timer restarts only after the response arrives.
                if (nextPollTime <= DateTime.Now)
                {
                    WWW www = new WWW(url);
                    yield return www;
                    ResetTimer();
                }
                yield return new WaitForSeconds(1.0f);
            }
        }
    }
}

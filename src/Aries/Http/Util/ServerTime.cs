/*
 * Tracks server time by storing the last value set together with Unity's real time since startup,
 * then advancing that value by the real time elapsed since.
 */
using System;
using UnityEngine;

namespace Aries.Http.Util
{
    public static class ServerTime
    {
        public enum TimeCopType
        {
            Fixed,
            Travel
        }

        static DateTime serverTime;
        static float receivedTime;
        public static TimeCopType type = TimeCopType.Travel;
        public static DateTime Now
        {
            get
            {
                // Until a value has been set, the local clock is returned.
                if (receivedTime <= 0)
                {
                    return DateTime.Now;
                }
                // E.g. set at 10.0 s of real time and read at 12.5 s, this gives the stored time
                // plus 2.5 seconds.
                var elapsedSeconds = Time.realtimeSinceStartup - receivedTime;
                var tsinceResponded = TimeSpan.FromMilliseconds(elapsedSeconds * 1000.0);
                return serverTime + tsinceResponded;
            }
            set
            {
                serverTime = value;
                receivedTime = Time.realtimeSinceStartup;
            }
        }
    }
}

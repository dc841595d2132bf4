/*
 * Holds one static timestamp that starts at load time in UTC and is refreshed from ServerTime by
 * Update, returned as file time.
 */
using System;

namespace Aries.Http.Util
{
    public class ActionTime
    {
        static DateTime time = DateTime.UtcNow;

        public static void Update()
        {
            time = ServerTime.Now;
        }
        
        public static long GetTime()
        {
            return time.ToFileTimeUtc();
        }
    }
}

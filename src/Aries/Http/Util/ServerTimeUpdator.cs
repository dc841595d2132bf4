/*
 * Feeds ServerTime from the X-SERVERTIME response header of a Connection or an ITelvonexAPI call;
 * a missing or unparsable header leaves ServerTime unchanged.
 */
using Aries.Http.Util.EncodingUtility;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Aries.Http.Util
{
    public class ServerTimeUpdator
    {
        public ServerTimeUpdator()
        {
        }

        public void Handle (Connection connection)
        {
            handle(connection.ResponseHeaders);
        }

        public void Handle(ITelvonexAPI api)
        {
            handle(api.ResponseHeader);
        }

        void handle (IDictionary<string, string> responseHeaders)
        {
            string heaser;
            DateTime time;
            if(responseHeaders.TryGetValue("X-SERVERTIME", out heaser) && parseServerTimeString(heaser, out time)) {
                ServerTime.Now = time;
                return;
            }
        }

        bool parseServerTimeString(string s, out DateTime time)
        {
            // Parses with the invariant culture: abbreviated day and month names, a 24-hour time
            // and an offset written like +09:00; any other form fails.
            return DateTime.TryParseExact(s, "ddd, d MMM yyyy HH':'mm':'ss zzz",
                                          DateTimeFormatInfo.InvariantInfo,
                                          DateTimeStyles.None, 
                                          out time);
        }
    }
}

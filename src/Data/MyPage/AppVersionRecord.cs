/*
 * Holds a version and a review date range, all kept as unparsed strings.
 */
using System;

namespace Alice.Data.MyPage
{
    [Serializable]
    public class AppVersionRecord
    {
        public string version;

        public string reviewValidDateFrom;

        public string reviewValidDateTo;
    }
}

/*
 * Response holding an array of AccomplishRecord entries, added to the fields of AppResBase.
 */
using Alice.Data.Achievement;
using Alice.Net.Http.Common;

using Aries.Http;

namespace Alice.Net.Http.Bbs
{
    public class AchievementRes : AppResBase
    {
        public AccomplishRecord[] accomplishList;
    }
}

/*
 * Request fields for a target user ID and a scene name, added to those of AppReqBase.
 */
using Alice.Data.Bbs;
using Alice.Net.Http.Common;

using Aries.Http;

namespace Alice.Net.Http.Bbs
{
    public class AchievementReq : AppReqBase
    {
        public int targetUserId;
        public string sceneName;
    }
}

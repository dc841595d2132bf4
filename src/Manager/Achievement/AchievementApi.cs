/*
 * Posts an achievement check for a scene name and stores the reply locally before the caller sees
 * it.
 */
using Alice.Net.Http.Bbs;
using Alice.Net.Http.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Local;
namespace Alice.Manager.Achievement
{
    public class AchievementApi
    {
        private const string CheckRankupUrl = "/api/achievement/check_achievement";

        public static void CheckAchievement(string sceneName, Action<AchievementRes> callback = null, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            // Writes the reply to Rdb, then to Kvs, and only then runs the caller's callback, so
            // the callback can read the stored data; a null callback skips that last step.
            Action<AchievementRes> redirectCallback = (AchievementRes res) =>
            {
                Rdb.Instance.RegistrationDataAtLocalDB(res);
                Kvs.Instance.SetDataRecursive(res);

                if (callback != null)
                {
                    callback(res);
                }
            };

            var req = new AchievementReq();
            req.sceneName = sceneName;
            AppMsgPackDataApi.Post(CheckRankupUrl, req, redirectCallback, onError, false);
        }
    }
}

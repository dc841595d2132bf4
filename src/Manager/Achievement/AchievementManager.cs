/*
 * Runs the achievement check for the current scene, reports every completed entry in the reply to
 * AriesSocial, then calls onFinish.
 */
using Aries.Common;
using System;

namespace Alice.Manager.Achievement
{
    public static class AchievementManager
    {
        public static double PROGRESS_COMPLETE = 100;

        public static void CheckAchievementProgress(Action onFinish)
        {
            // Reads the scene that holds BaseController's game object, so BaseController.Instance
            // must be set before this runs.
            var sceneName = Alice.Controller.Common.BaseController.Instance.gameObject.scene.name;

            Action<Alice.Net.Http.Bbs.AchievementRes> callback = (Alice.Net.Http.Bbs.AchievementRes res) =>
            {
                foreach(var record in res.accomplishList)
                {
                    if(record.isComplete)
                    {
                        // The report result is only logged; onFinish is called after the loop
                        // whatever these results are.
                        Action<bool> callbackReportProgres = (bool success) => {
                            UnityEngine.Debug.Log(record.achievementId + " 完了: " + success);
                        };

                        Aries.Social.AriesSocial.ReportProgress(record.achievementId, record.progress, callbackReportProgres);
                    }
                }

                onFinish();
            };

            AchievementApi.CheckAchievement(sceneName, callback, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }
    }
}

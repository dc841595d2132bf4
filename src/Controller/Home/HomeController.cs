/*
 * Opens scenes from the home screen, but holds back the GVG battle scene until a GVG info request
 * succeeds.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Manager.Bgm;
using RenvaNix.Core.Common;
using Alice.Config;
using Alice.EventHandler.Home;
using UnityEngine.SceneManagement;
using Alice.Net.Http.GvgBattle;

namespace Alice.Controller.Home
{
    public class HomeController : BaseController, ITransitionSceneStartEventHandler, IHomeEventHandler
    {
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            switch (sceneName)
            {
                case "GvgPlayBattleLogic":
                        // The scene change runs only in the success callback. On error, the error
                        // popup is shown and the home screen stays.
                        GvgBattleApi.GetInfo(_ =>
                        {
                            base.OnTransitionSceneStart(sceneName, isAdditive);
                        }, OnShowErrorPopup);
                        break;
                default:
                    base.OnTransitionSceneStart(sceneName, isAdditive);
                        break;
            }
        }
    }
}

/*
 * Button that starts a transition to sceneName under BaseController, passing an empty
 * BaseInitialData; the scene name is set in the inspector or through SetSceneName.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
    public class TestTransitionSceneButton:BaseButton<ITransitionSceneStartEventHandler>
    {
        [SerializeField]
        private string sceneName = default;
        [SerializeField]
        private int testNum = default;
        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            // A new BaseInitialData with no fields set is built on every press.
            var data = new Alice.Controller.Common.BaseController.BaseInitialData
            {
            };
            controller.OnTransitionSceneStart<Alice.Controller.Common.BaseController>(sceneName, data);
        }

        public void SetSceneName(string _sceneName){
            sceneName = _sceneName;
        }
    }
}

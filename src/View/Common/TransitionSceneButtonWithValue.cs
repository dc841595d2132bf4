/*
 * Button that starts a transition to sceneName under BaseController and forwards a BaseInitialData
 * supplied by SetData; both the name and the data can be changed at runtime.
 */
using Alice.EventHandler.Common;
using Alice.Controller.Common;
using UnityEngine;

namespace Alice.View.Common
{
    public class TransitionSceneButtonWithValue : BaseButton<ITransitionSceneStartEventHandler>
    {
        [SerializeField]
        private string sceneName = default;

        /// <summary>
        /// Not serialized, so it keeps its default until SetData is called, and that default is
        /// what Execute forwards.
        /// </summary>
        private BaseController.BaseInitialData data = default;

        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            controller.OnTransitionSceneStart<BaseController>(this.sceneName, data);
        }

        public void SetSceneName(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public void SetData(BaseController.BaseInitialData data)
        {
            this.data = data;
        }
    }
}

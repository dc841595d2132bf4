/*
 * Button that starts a transition to sceneName and gives the handler a callback that hides this
 * button's GameObject and shows targetObj.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
    public class TransitionSceneButtonWithAction:BaseButton<ITransitionSceneStartEventHandler>
    {
        [SerializeField]
        private string sceneName = default;
        [SerializeField]
        private GameObject targetObj = default;

        [SerializeField]
        private bool isAdditive = true;

        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            // When the callback runs, if at all, is decided by the handler; targetObj must be
            // assigned or the callback throws.
            controller.OnTransitionSceneStart(sceneName, isAdditive, () => 
            {
                this.gameObject.SetActive(false);
                this.targetObj.SetActive(true);
            });
        }

        public void SetSceneName(string _sceneName){
            sceneName = _sceneName;
        }
    }
}

/*
 * Button that asks the transition handler to go back a scene, passing isAdditive, which defaults
 * to true.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
    public class TransitionSceneBackButton:BaseButton<ITransitionSceneStartEventHandler>
    {
        [SerializeField]
        private bool isAdditive = true;

        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            controller.OnTransitionSceneBackStart(isAdditive);
        }
    }
}

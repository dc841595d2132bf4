/*
 * Turns the effect on, resets its animator with Rebind, then waits effectTime seconds in a
 * coroutine before hiding the effect root and sending OnFinishNewRelease to
 * BaseController.Instance's game object through ExecuteEvents. The view type given to the call
 * reaches the handler unchanged, so the controller learns which release ended. This object itself
 * stays active; only effectRoot is turned off.
 */
using System.Collections;
using Alice.Controller.Common;
using Alice.Controller.QuestOutBattle;
using Alice.EventHandler.QuestOutBattle;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// "New chapter" / "new story" release effect: plays for its time, hides, then tells the
    /// controller that the release animation has finished.
    /// </summary>
    public class QuestAreaMenuEffectView : MonoBehaviour
    {
        [SerializeField]
        private GameObject effectRoot;

        [SerializeField]
        private Animator animator;

        [SerializeField]
        private float effectTime = 2.0f;

        public void OnSetQuestNewOpenEffect(QuestAreaMenuEffectViewType viewType)
        {
            gameObject.SetActive(true);
            if (effectRoot != null)
            {
                effectRoot.SetActive(true);
            }
            if (animator != null)
            {
                // Rebind resets the animator's state, so a repeated call plays the effect from its
                // start.
                animator.Rebind();
            }
            StartCoroutine(WaitEffectEnd(viewType));
        }

        private IEnumerator WaitEffectEnd(QuestAreaMenuEffectViewType viewType)
        {
            // The wait is a fixed time, not the clip's length, so changing the animation without
            // effectTime puts the two out of step.
            yield return new WaitForSeconds(effectTime);
            if (effectRoot != null)
            {
                effectRoot.SetActive(false);
            }
            // If that game object has no IQuestOutBattleAnimationEventHandler component, Execute
            // does nothing and the finish is never reported.
            ExecuteEvents.Execute<IQuestOutBattleAnimationEventHandler>(BaseController.Instance.gameObject, null, (handler, data) =>
            {
                handler.OnFinishNewRelease(viewType);
            });
        }
    }
}

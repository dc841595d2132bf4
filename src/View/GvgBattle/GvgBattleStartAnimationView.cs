/*
 * Plays the battle-start animation once the scheduled start time has passed, then destroys its own
 * object. Start subscribes to the animator's state-machine exit observable and disables the
 * animator, so Start must run before StartAnimation. StartAnimation reads the start time and hands
 * CountDown to the controller's coroutine handler. CountDown waits one second, reads the battle
 * time again, and, if the start is still ahead, waits out the gap plus startDuration before
 * enabling the animator. When the animator leaves its state machine, KillSelf destroys the object.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.GvgBattle;
using Aries.Common;
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Observable;

namespace Alice.View.GvgBattle
{
    public class GvgBattleStartAnimationView : MonoBehaviour
    {
        private const int startDuration = 3;

        private DateTime nowTime;
        private DateTime startTime;

        Animator animator;

        void Start()
        {
            animator = GetComponent<Animator>();
            animator.GetBehaviour<StateMachineObservables>().OnStateMachineExitObservable.Subscribe(AnimatorStateInfo =>
            {
                this.OnStateChangeExit();
            });
            animator.enabled = false;
        }


        public void StartAnimation()
        {
            startTime = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().StartTime;
            this.nowTime = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().Time;
            
            StartCoroutineFromController(CountDown());
        }

        void OnStateChangeExit()
        {
            animator.enabled = false;
            KillSelf();
        }

        IEnumerator CountDown()
        {
            yield return new WaitForSeconds(1.0f);

            this.nowTime = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().Time;

            TimeSpan timeSpan = startTime - this.nowTime;
            if (timeSpan.TotalSeconds > 0)
            {
                // With the start 10 s ahead, this waits 13 s. A start that has already passed
                // skips the wait and plays at once.
                yield return new WaitForSeconds((float)timeSpan.TotalSeconds + startDuration);
            }

            animator.enabled = true;
        }

        void KillSelf()
        {
            Destroy(this.gameObject);
        }

        private void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
            {
                controller.OnStartCoroutineFromController(coroutine);
            });
        }
    }
}

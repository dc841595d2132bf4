/*
 * Handles the recovery button: a click sends a recovery request to the battle UI handler, choosing
 * the siege or player variant by the own guild's siege mode, then blocks clicks for baseCoolTime
 * seconds. useCheck gates clicks and coolTimeAsync holds the running cool time; Activate and the
 * click share both, and Lock stops Activate from changing them. The mask animation is separate:
 * StartCoolTime tweens it while CoolTimeAsync only times the gate. ButtonImageChagne swaps the
 * button's sprites by siege mode.
 */
using Aries.Common;
using Alice.View.Common;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.GvgBattle;
using DG.Tweening;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.EventHandler.GvgBattle;
using Alice.Data.GvgBattle;
using System.Collections.Generic;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 協力者戦ボタンスクリプト
    /// </summary>
    public class GvgBattleRecoverySiegePlayerButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private Image coolTimeMask;
        [SerializeField]
        private Animator availableView;

        /// <summary>
        /// True blocks clicks; set by a click or by Activate(false), cleared when the cool time
        /// ends or when Activate(true) runs with no cool time.
        /// </summary>
        private bool useCheck;

        private float baseCoolTime;
        private IEnumerator coolTimeAsync;
        private bool isLock;

        [SerializeField]
        private Image[] buttonImageTarget;
        [SerializeField]
        private Sprite[] buttonImageNormal;
        [SerializeField]
        private Sprite[] buttonImageRevival;

        [SerializeField]
        private Button recoveryButton;

        public Button RecoveryButton
        {
            get { return this.recoveryButton; }
        }

        public void SetCoolTime(float baseCoolTime)
        {
            this.baseCoolTime = baseCoolTime;
        }

        /// <summary>
        /// Tweens the mask from full to empty over baseCoolTime, then fires the animator's White
        /// trigger; it does not touch useCheck, so the mask and the click gate are timed apart.
        /// </summary>
        public void StartCoolTime()
        {
            this.coolTimeMask.fillAmount = 1.0f;
            this.coolTimeMask.DOFillAmount(0.0f, baseCoolTime).OnComplete(() =>
            {
                availableView.SetTrigger("White");
            });
        }

        public void Lock()
        {
            this.isLock = true;
        }

        public void Unlock()
        {
            this.isLock = false;
        }

        /// <summary>
        /// Enabling keeps a running cool time; disabling kills the mask tween, cancels the cool
        /// time and leaves the button closed with a full mask.
        /// </summary>
        public void Activate(bool enable)
        {
            if (this.isLock) return;

            if (enable)
            {
                if (coolTimeAsync == null)
                {
                    this.coolTimeMask.fillAmount = 0f;
                    this.useCheck = false;
                }
            }
            else
            {
                this.coolTimeMask.DOKill(false);
                if (coolTimeAsync != null)
                {
                    StopCoroutine(coolTimeAsync);
                    coolTimeAsync = null;
                }
                this.coolTimeMask.fillAmount = 1f;
                this.useCheck = true;
            }
        }

        /// <summary>
        /// Sprites are paired by index, so each sprite array needs at least as many entries as
        /// buttonImageTarget. Any mode other than Recovery uses the normal set.
        /// </summary>
        public void ButtonImageChagne(GvgBattleSiegeMode mode)
        {
            switch (mode)
            {
                case GvgBattleSiegeMode.Recovery:
                    for (int i = 0; i < buttonImageTarget.Length; i++)
                    { buttonImageTarget[i].sprite = buttonImageRevival[i]; }
                    break;
                default:
                    for (int i = 0; i < buttonImageTarget.Length; i++)
                    { buttonImageTarget[i].sprite = buttonImageNormal[i]; }
                    break;
            }
        }

        /// <summary>
        /// Waits baseCoolTime seconds, then reopens clicks and clears the handle unless it was cancelled meanwhile.
        /// </summary>
        private IEnumerator CoolTimeAsync()
        {
            var current = this.coolTimeAsync;
            yield return new WaitForSeconds(this.baseCoolTime);
            if (this.coolTimeAsync != current) yield break;
            this.useCheck = false;
            this.coolTimeAsync = null;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!this.gameObject.GetComponent<Button>().interactable) return;

            // A click while useCheck is true is ignored without sending any request.
            if (!this.useCheck)
            {
                var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn();
                // The mode is read before dispatch and captured by the lambda.
                var mode = guildModel.SiegeMode;
                ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, data) =>
                    {
                        if (mode == GvgBattleSiegeMode.Recovery)
                        {
                            controller.OnUseRecoverySiegePlayer();
                        }
                        else
                        {
                            controller.OnUseRecoveryPlayer();
                        }

                        // The gate and cool time are set inside the lambda, so they run once for
                        // each handler component found; with no handler the button stays open.
                        this.useCheck = true;

                        this.coolTimeAsync = CoolTimeAsync();
                        this.StartCoroutineFromController(this.coolTimeAsync);
                    }
                );
            }
        }

        /// <summary>
        /// Hands the coroutine to the ICoroutineEventHandler components on the BaseController's
        /// GameObject to start.
        /// </summary>
        private void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) =>
                controller.OnStartCoroutineFromController(coroutine)
            );
        }
    }
}

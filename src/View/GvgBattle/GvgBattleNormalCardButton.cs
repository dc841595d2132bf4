/*
 * Handles the normal attack card: a click sends either a siege or a normal attack request to the
 * battle UI handler, depending on the own guild's siege mode, then starts a cool time. useCheck
 * gates clicks and coolTimeAsync is the handle of the running cool time; Update, Activate and the
 * click all share both. Each frame Update compares the own member's SP with needSP and keeps the
 * card closed with a full mask while SP is short. Lock freezes Update and Activate so neither
 * touches the mask or the gate.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Model.GvgBattle;
using Aries.Common;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 協力者戦ボタンスクリプト
    /// </summary>
    public class GvgBattleNormalCardButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// SP the own member must hold for the card to open; checked against GvgSp every frame in
        /// Update.
        /// </summary>
        public int needSP;
        [SerializeField]
        private Button cardButton;
        public int playerUserID;
        /// <summary>
        /// True blocks clicks. Set by a click, by CoolTimeSet, by Activate(false) or by lacking SP;
        /// cleared when the cool time ends or when the card opens with no cool time running.
        /// </summary>
        public bool useCheck;

        private float baseCoolTime;
        /// <summary>
        /// Non-null while a cool time runs; setting it to null cancels it, because the running
        /// CoolTimeAsync then sees a different handle and exits without reopening the button.
        /// </summary>
        private IEnumerator coolTimeAsync;
        private bool isLock;
        public Image coolTimeMask;
        public Animator availableView;

        public Button CardButton
        {
            get { return this.cardButton; }
        }

        public void SetCoolTime(float baseCoolTime)
        {
            this.baseCoolTime = baseCoolTime;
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
        /// Enabling reopens only when no cool time runs, so an active cool time is kept; disabling
        /// cancels it and shows a full mask.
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

        private void Update()
        {
            if (this.isLock) return;

            var ownUserModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
            // E.g. with needSP 30 and GvgSp 20, any cool time is cancelled and the card stays
            // closed until SP reaches 30.
            if (ownUserModel.GvgSp < this.needSP)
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
            else
            {
                // With enough SP the mask is cleared only when no cool time runs; otherwise
                // useCheck stays true until CoolTimeAsync ends.
                if (coolTimeAsync == null)
                {
                    this.coolTimeMask.fillAmount = 0f;
                    this.useCheck = false;
                }
            }
        }

        /// <summary>
        /// Waits baseCoolTime seconds, then reopens the button unless it was cancelled or replaced
        /// meanwhile. It also clears the handle so Update and Activate may reset the mask again.
        /// </summary>
        private IEnumerator CoolTimeAsync()
        {
            var self = this.coolTimeAsync;
            yield return new WaitForSeconds(this.baseCoolTime);
            if (this.coolTimeAsync != self) yield break;
            this.useCheck = false;
            this.coolTimeAsync = null;
        }

        /// <summary>
        /// Starts the cool time without sending an attack; the handle must be stored before the
        /// coroutine starts because CoolTimeAsync reads it on its first step.
        /// </summary>
        public void CoolTimeSet()
        {
            this.useCheck = true;
            this.coolTimeAsync = CoolTimeAsync();
            this.StartCoroutineFromController(this.coolTimeAsync);
        }

        /// <summary>
        /// 玉砕して城を攻撃してくる
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!this.GetComponent<Button>().interactable) return;

            if (this.useCheck) return;

            if (!this.useCheck)
            {
                // The mode is read at click time, so a siege mode change between clicks switches
                // which handler method is called.
                var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn();
                if (guildModel.SiegeMode == Data.GvgBattle.GvgBattleSiegeMode.Siege)
                {
                    Debug.Log("OnUseNormalAttackSiege");
                    ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                        (controller, data) =>
                        controller.OnUseNormalAttackSiege()
                    );
                }
                else
                {
                    Debug.Log("OnUseNormalAttack");
                    ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                        (controller, data) =>
                        controller.OnUseNormalAttack()
                    );
                }
                // Closes the card at once so a second click is ignored until the cool time ends.
                this.useCheck = true;
                this.coolTimeAsync = CoolTimeAsync();
                this.StartCoroutineFromController(this.coolTimeAsync);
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

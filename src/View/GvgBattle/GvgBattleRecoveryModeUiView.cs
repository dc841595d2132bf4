/*
 * Shows a guild's castle HP gauge and the remaining siege time. Active waits, then shows the view
 * and starts UpdateSiegeData, which loops while the object is active, reading the guild's HP and
 * siege end time from the repositories and tweening the gauge. The clock runs locally: LateUpdate
 * adds frame time to nowtime, each loop pass moves it forward to the server time when that is
 * later, and Update renders endtime minus nowtime. Pause hides the view, which ends the loop, and
 * ShowDamage spawns a floating damage number that removes itself.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.GvgBattle;
using Aries.Common;
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 城の体力を管理するUIスクリプト
    /// </summary>
    public class GvgBattleRecoveryModeUiView : MonoBehaviour
    {
        private const float showDamageDuration = 0.5f;
        private const float showDamageDelay = 0.5f;
        private const float showDamageDomoveYposition = 60f;
        private const float doPunchScaleDuration = 0.2f;
        private const float updateSiegeDataDoFillAmountDuration = 0.95f;
        private const int doPunchScaleVibrate = 3;
        private const int doPunchScaleElasticy = 1;

        [SerializeField]
        private Image siegeModeHpGaugeImage;
        [SerializeField]
        private GameObject damageObject;
        [SerializeField]
        private GameObject hpGaugeGroup;

        [SerializeField]
        private Text hpView;
        [SerializeField]
        private Text timeView;

        /// <summary>
        /// Guild whose siege data is shown; set by Active before the delayed activation.
        /// </summary>
        private int guildDataId;
        /// <summary> Raised by Pause so that a pending activation is dropped. </summary>
        private int activeVersion;
        /// <summary>
        /// Local estimate of the current time; it only moves forward.
        /// </summary>
        private DateTime nowtime;
        private DateTime endtime;

        /// <summary> Time更新 </summary>
        private IEnumerator updateCoroutine;

        /// <summary>
        /// The object deactivates itself on its first Start, so it appears only through Active.
        /// </summary>
        private void Start()
        {
            this.timeView.enabled = false;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Gives nowtime a defined start before any server time arrives; the first loop pass
        /// replaces it with the server time when that is later.
        /// </summary>
        public GvgBattleRecoveryModeUiView()
        {
            var defaultTime = new DateTime(1970, 1, 1);
            this.nowtime = defaultTime.ToLocalTime();
        }

        private void Update()
        {
            // Negative remaining time shows as 0:00. E.g. 125 seconds left gives Minutes 2 and
            // Seconds 5, shown as 2:05; whole hours are not part of the text.
            var timespan = (endtime - nowtime).TotalSeconds >= 0 ? endtime - nowtime : TimeSpan.Zero;
            this.timeView.text = timespan.Minutes.ToString() + ":" + timespan.Seconds.ToString("00");
        }

        private void LateUpdate()
        {
            // Advancing nowtime between repository reads lets the timer count down every frame
            // rather than only when the loop reads the server time.
            this.nowtime = this.nowtime.AddSeconds(Time.deltaTime);
        }

        /// <summary>
        /// Shows the view after delaytime seconds. The wait runs on the controller, so it proceeds
        /// while this object is inactive; a Pause during the wait drops it.
        /// </summary>
        public void Active(float delaytime, int id)
        {
            guildDataId = id;
            StartCoroutineFromController(ActiveAction(delaytime));
        }

        private IEnumerator ActiveAction(float delaytime)
        {
            // Captures the version at the start; a Pause during the wait raises activeVersion so
            // this activation stops before showing anything.
            var version = activeVersion;
            yield return new WaitForSeconds(delaytime);
            if (version != activeVersion)
                yield break;

            this.gameObject.SetActive(true);
            updateCoroutine = UpdateSiegeData();
            StartCoroutineFromController(updateCoroutine);
        }

        /// <summary>
        /// Deactivating the object also makes UpdateSiegeData leave its loop at its next check.
        /// </summary>
        public void Pause()
        {
            activeVersion++;
            this.gameObject.SetActive(false);

            if (updateCoroutine != null)
                StopCoroutine(updateCoroutine);
        }

        /// <summary> 城の時間とHPバーの更新 </summary>
        public IEnumerator UpdateSiegeData()
        {
            timeView.enabled = true;
            // The condition is checked after each wait, so the loop ends on the pass after the
            // object is deactivated.
            while (this.gameObject.activeSelf)
            {
                var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(guildDataId);
                this.endtime = guildModel.SiegeEndTime;
                // Takes the later of server and local time, so the displayed time never jumps
                // back.
                this.nowtime = gvgModel.Time > this.nowtime ? gvgModel.Time : this.nowtime;

                // A non-positive max HP means there is nothing to show, so the gauge group is
                // hidden; this also keeps the division below from dividing by zero.
                if (guildModel.SiegeMaxHp <= 0)
                {
                    hpGaugeGroup.SetActive(false);
                }
                else
                {
                    hpGaugeGroup.SetActive(true);
                    hpView.text = guildModel.SiegeHp + "/" + guildModel.SiegeMaxHp;
                    // E.g. SiegeHp 300 and SiegeMaxHp 1200 give a fill of 0.25.
                    var siegeHp = guildModel.SiegeMaxHp <= 0 ? 0f : (float)guildModel.SiegeHp / (float)guildModel.SiegeMaxHp;
                    this.siegeModeHpGaugeImage.DOFillAmount(siegeHp, updateSiegeDataDoFillAmountDuration).SetEase(Ease.Linear);
                    // Waiting for the tween to finish means the gauge is refreshed at most once
                    // per tween duration.
                    yield return new WaitForSeconds(updateSiegeDataDoFillAmountDuration);
                }
                yield return null;
            }

            this.timeView.enabled = false;

            if (!this.gameObject.activeSelf && updateCoroutine != null)
                StopCoroutine(updateCoroutine);
        }

        /// <summary> 城がダメージを受けた際の演出 </summary>
        public void ShowDamage(int damage, int damageType)
        {
            // Each call creates its own instance, so several damage numbers can be on screen
            // together.
            var damageObjectInstantce = Instantiate(damageObject, Vector3.zero, Quaternion.identity);
            var text = damageObjectInstantce.GetComponentInChildren<Text>();
            text.text = damage.ToString();
            damageObjectInstantce.transform.SetParent(this.transform, false);
            damageObjectInstantce.transform.DOPunchScale(Vector3.one, doPunchScaleDuration, doPunchScaleVibrate, doPunchScaleElasticy).SetEase(Ease.OutBounce);
            damageObjectInstantce.GetComponent<RectTransform>().DOAnchorPosY(showDamageDomoveYposition, showDamageDuration).SetEase(Ease.OutCirc);
            // The fade starts after the delay and ends 1.0 s after the call, after the move and
            // punch; its completion destroys the instance.
            text.DOFade(0, showDamageDuration).SetDelay(showDamageDelay).OnComplete(() => Destroy(damageObjectInstantce));
        }

        /// <summary>
        /// BaseController へのコルーチン委譲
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

/*
 * Shows one guild's siege HP gauge and remaining siege time. It polls the battle and guild
 * repositories in a coroutine for as long as the object stays active. Activate stores the guild id
 * and passes UpdateSiegeData to the BaseController's ICoroutineEventHandler. Pause, or the end of
 * the zero-HP drain tween, hides the object and stops the coroutine. The clock is local:
 * LateUpdate advances nowtime by frame time, each poll pulls it forward to the battle time when
 * that is later, and Update draws endtime minus nowtime.
 */
using Alice.Controller.Common;
using Alice.Controller.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.Card;
using Alice.Manager.GvgBattle;
using Alice.Model.Card;
using Alice.Model.GvgBattle;
using Aries.Common;
using DG.Tweening;
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    public class GvgBattleSiegeModeUiView : MonoBehaviour
    {

        const float showDamageDuration = 0.5f;
        const float showDamageDelay = 0.5f;
        const float showDamageDomoveYposition = 10f;
        const float doPunchScaleDuration = 0.2f;
        /// <summary>
        /// The loop also waits this long after each gauge tween, so HP is polled about once per
        /// 0.95 s plus a frame.
        /// </summary>
        const float updateSiegeDataDoFillAmountDuration = 0.95f;
        const int doPunchScaleVibrate = 4;
        const int doPunchScaleElasticy = 1;

        [SerializeField] private GvgBattleUiManager uiManager;
        [SerializeField] private Image siegeModeHpGaugeImage;
        [SerializeField] private GameObject hpGaugeGroup;
        [SerializeField] private GameObject damagePos;
        [SerializeField] private Text hpView;
        [SerializeField] private Text timeView;

        /// <summary>
        /// Period used by HpViewWithDelay both for its first wait and when it reschedules itself.
        /// </summary>
        public float hpViewDelayTime = 3.0f;

        private int guildDataId;

        private DateTime nowtime;
        private DateTime endtime;

        private IEnumerator updateCoroutine;

        private bool isDie;

        public GvgBattleSiegeModeUiView()
        {
            // Starting at the epoch puts the clock behind any real battle time, so the first poll
            // adopts gvgModel.Time through the max at the sync step.
            this.nowtime = new DateTime(1970, 1, 1).ToLocalTime();
        }

        private void Start()
        {
            timeView.enabled = false;

            hpGaugeGroup.SetActive(false);
            // The object starts hidden and shows nothing until Activate runs.
            gameObject.SetActive(false);
        }

        private void Update()
        {
            TimeSpan remaining = endtime - nowtime;
            // Clamping stops a finished siege from showing negative minutes and seconds.
            if (remaining.TotalSeconds < 0)
                remaining = TimeSpan.Zero;

            // TimeSpan.Minutes ranges from 0 to 59, so 125 s left shows "2:05", and 65 minutes
            // left shows "5:00" because the hour is dropped.
            timeView.text = remaining.Minutes.ToString() + ":" + remaining.Seconds.ToString("00");
        }

        private void LateUpdate()
        {
            this.nowtime = this.nowtime.AddSeconds((double)Time.deltaTime);
        }

        public void Activate(float delaytime, int id)
        {
            this.guildDataId = id;
            ActiveAction();
        }

        private void ActiveAction()
        {
            // Resetting isDie lets a later activation play the zero-HP drain again.
            this.isDie = false;
            gameObject.SetActive(true);

            this.updateCoroutine = UpdateSiegeData();
            StartCoroutineFromController(updateCoroutine);
        }

        IEnumerator HpViewWithDelay(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            hpGaugeGroup.SetActive(true);

            // After the gauge is shown, the coroutine schedules itself again with hpViewDelayTime,
            // so once started it repeats on that period.
            StartCoroutineFromController(HpViewWithDelay(hpViewDelayTime));
        }

        public void Pause()
        {
            Debug.LogWarning("siege mode pause.");
            hpGaugeGroup.SetActive(false);
            gameObject.SetActive(false);

            // Pause can be called before any Activate, when no coroutine has been created yet.
            if (updateCoroutine != null)
                StopCoroutine(this.updateCoroutine);
        }

        private IEnumerator UpdateSiegeData()
        {
            this.timeView.enabled = true;

            while (this.gameObject.activeSelf)
            {
                var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

                var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(this.guildDataId);

                this.endtime = guildModel.SiegeEndTime;

                // Taking the later of the two times keeps the countdown from jumping back when a
                // poll returns an older battle time.
                this.nowtime = gvgModel.Time > nowtime ? gvgModel.Time : nowtime;

                if (guildModel.SiegeHp <= 0)
                {
                    // The loop keeps polling while the drain tween runs, so isDie makes sure the
                    // tween starts only once. The loop ends when OnComplete deactivates the object
                    // and activeSelf turns false.
                    if (!isDie)
                    {
                        isDie = true;
                        Debug.LogWarning("enemu GuildShip hp = 0!!! Die!!!!");
                        siegeModeHpGaugeImage.DOFillAmount(0, updateSiegeDataDoFillAmountDuration).SetEase(Ease.InOutCubic).
                            OnComplete(() =>
                            {
                                this.hpGaugeGroup.SetActive(false);
                                this.gameObject.SetActive(false);
                                // The fill is reset only after the group is hidden, so the next
                                // activation starts from a full gauge without a visible jump.
                                siegeModeHpGaugeImage.fillAmount = 1;
                                if (this.updateCoroutine != null)
                                    StopCoroutine(this.updateCoroutine);
                                this.hpView.text = guildModel.SiegeHp + "/" + guildModel.SiegeMaxHp;
                            });
                    }
                }
                else
                {
                    hpGaugeGroup.SetActive(true);
                    this.hpView.text = guildModel.SiegeHp + "/" + guildModel.SiegeMaxHp;

                    // Guards against a zero maximum HP. For example, 300 of 1200 HP gives a fill
                    // of 0.25.
                    var siegeHp = guildModel.SiegeMaxHp <= 0 ? 0.0f : (float)guildModel.SiegeHp / (float)guildModel.SiegeMaxHp;

                    siegeModeHpGaugeImage.DOFillAmount(siegeHp, updateSiegeDataDoFillAmountDuration).SetEase(Ease.InOutCubic);
                    // Waiting out the tween before the next poll keeps DOFillAmount tweens from
                    // stacking on the image.
                    yield return new WaitForSeconds(updateSiegeDataDoFillAmountDuration);
                }
                yield return null;
            }
            // Reached once the object is inactive, so the timer text is hidden along with it.
            this.timeView.enabled = false;

            if (!this.gameObject.activeSelf)
            {
                if (this.updateCoroutine != null)
                    StopCoroutine(this.updateCoroutine);
            }
        }

        public void ShowDamage(int damage, int damageType, float size, bool isMyCharacter)
        {
            // The value is not drawn here. It goes to the BaseController's
            // IGvgBattlePlayEventHandler flagged as a Damage action, together with its size and
            // owner flag.
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
            {
                controller.OnViewSiegeActionValue(damage, Alice.Config.Battle.ActionFlag.Damage, size, isMyCharacter);
            });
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

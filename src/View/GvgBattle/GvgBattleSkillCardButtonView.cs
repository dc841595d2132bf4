/*
 * Drives one skill card button in guild battle. Init fills the card art, rarity, target and attack
 * icons, and SP cost from a battle card model. The buff methods toggle the power-up arrow and aura
 * and change the displayed SP. Each frame, Update checks the player's own GvgSp against the cost
 * to enable the Button, counts down the cooldown drawn on coolTimeMask, and clears the long-press
 * highlight on mouse release. A click passes a shared 0.5 s throttle, the cooldown flag and the SP
 * check before the controller is asked to use the skill. A long press asks it for skill details,
 * and AutoExecute waits out the cooldown before using the skill in auto mode.
 */
using Alice.Controller.Common;
using Alice.Controller.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.Card;
using Alice.Model.GvgBattle;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    public class GvgBattleSkillCardButtonView : BaseButton<IGvgBattleUiEventHandler, IGvgBattleUiEventHandler>
    {
        [SerializeField] private Image cardImage;
        [NonSerialized]
        public int cardRareCheck = 1;
        public SpCountView spCountView;
        [SerializeField] private GameObject group;
        [NonSerialized] public int CardDataId;
        public int cardDetailType;
        private int cardAttributeType;
        private int needSp;
        

        public Animator availableAnimator;

        [SerializeField] private Sprite[] iconTargetType;
        [SerializeField] private Sprite[] iconAttackType;
        [SerializeField] private Image targetType;
        [SerializeField] private Image attackType;

        [SerializeField] private GameObject powerUpArrow;
        [SerializeField] private GameObject ultimateCountSkill;
        [SerializeField] private GameObject buffAura;

        public Image coolTimeMask;

        /// <summary>
        /// True while cooling down or after a use. ExecuteClick and AutoExecuteAsync set it, and
        /// Update clears it only at the frame a positive coolTime runs out.
        /// </summary>
        [NonSerialized]
        public bool useCheck = true;
        /// <summary>
        /// Starting at 4 locks a new button for its first four seconds, because Update counts it
        /// down and holds useCheck true meanwhile.
        /// </summary>
        [NonSerialized]
        public float coolTime = 4.0f;
        public float baseCoolTime = 4f;

        /// <summary>
        /// Mirrors whether the player's GvgSp covers needSp, refreshed every frame by Update.
        /// </summary>
        public bool useableCheck = false;

        [NonSerialized]
        public int cardMstId = 0;

        private bool longPressTriggered = false;

        private float timePressStarted;

        /// <summary>
        /// Set when the card is used and never reset in this class, so later long presses no longer
        /// open the details.
        /// </summary>
        private bool usedFlag = false;

        [SerializeField] private GameObject cardSelected;

        public bool pressCheck = false;

        /// <summary>
        /// Static, so it is shared by every card button, and a click on any card blocks clicks on
        /// all cards for 0.5 s.
        /// </summary>
        static float lastUseCardTime;

        public GameObject Group
        {
            get { return group; }
        }

        void Awake()
        {

        }

        public void PowerUpView(bool set)
        {
            powerUpArrow.SetActive(set);
        }

        public void UltimateCountUpSkillView(bool set)
        {
            ultimateCountSkill.SetActive(set);
        }

        public void Init(GvgBattleCardModel model, Sprite cardImage)
        {
            this.cardRareCheck = (int)model.Rarity;
            CardDataId = model.CardDataId;
            cardMstId = model.CardMstId;
            cardAttributeType = (int)model.Attribute;
            this.cardImage.sprite = cardImage;
            var cardModelTmp = AriesSingleton<CardModelRepository>.Instance.GetCardModel(model.CardMstId);
            cardDetailType = (int)cardModelTmp.CardDetailType;
            // SkillRangeType and SkillRoleType are 1-based while the sprite arrays are 0-based, so
            // type 1 picks element 0. A type of 0, or one past the array length, throws
            // IndexOutOfRangeException.
            var targetTypeIndex = (int)model.SkillRangeType - 1;
            var attackTypeIndex = model.SkillRoleType - 1;
            targetType.sprite = this.iconTargetType[targetTypeIndex];
            attackType.sprite = this.iconAttackType[attackTypeIndex];
            needSp = model.Sp;

            spCountView.SetSpCount(needSp,false);
        }

        /// <summary>
        /// スキル効果で強化状態をオンオフ。
        /// </summary>
        /// <param name="effectAttribute">強化対象の属性</param>
        public void SkillBuffEffectView(int effectAttribute,bool onOff)
        {

            // An effectAttribute of 0 or less applies the buff to every card. A positive value
            // applies it only to cards with that attribute.
            if (effectAttribute > 0)
            {
                if (effectAttribute == cardAttributeType)
                {
                    powerUpArrow.SetActive(onOff);
                    buffAura.SetActive(onOff);
                }
            }
            else
            {
                powerUpArrow.SetActive(onOff);
                buffAura.SetActive(onOff);
            }
        }

        public void SkillBuffSpChange(int effectAttribute, int changeValue, bool onOff)
        {
            if (effectAttribute > 0)
            {
                if (effectAttribute == cardAttributeType)
                {
                    if (onOff)
                    {
                        // changeValue is a per-mille cost reduction rounded up. For example,
                        // needSp 25 with changeValue 150 gives 25*850/1000 = 21.25, which rounds
                        // up to 22.
                        var calSp = (int)Mathf.Ceil(needSp * (1000f - changeValue) / 1000f);

                        spCountView.SetSpCount(calSp, true);
                        buffAura.SetActive(onOff);
                    }
                    else
                    {
                        // Turning the buff off restores the unmodified cost from Init.
                        spCountView.SetSpCount(needSp, false);
                        buffAura.SetActive(onOff);
                    }
                }
            }
            else
            {
                if (onOff)
                {
                    var calSp = (int)Mathf.Ceil(needSp * (1000f - changeValue) / 1000f);

                    spCountView.SetSpCount(calSp, true);
                    buffAura.SetActive(onOff);
                }
                else
                {
                    spCountView.SetSpCount(needSp, false);
                    buffAura.SetActive(onOff);
                }
            }
        }

        public void ClearBuffView()
        {
            // Each reference is checked separately and logs a warning instead of throwing, so one
            // missing reference does not stop the others from being cleared.
            if (this.powerUpArrow != null)
            {
                this.powerUpArrow.SetActive(false);
            }
            else
            {
                Debug.LogWarning("<color=red>「警告」GvgBattleSkillCardButtonViewのClearBuffView：powerUpArrowはnull。</color>");
            }

            if (this.buffAura != null)
            {
                this.buffAura.SetActive(false);
            }
            else
            {
                Debug.LogWarning("<color=red>「警告」GvgBattleSkillCardButtonViewのClearBuffView：buffAuraはnull。</color>");
            }

            if (this.spCountView != null)
            {
                this.spCountView.SetSpCount(this.needSp, false);
            }
            else
            {
                Debug.LogWarning("<color=red>「警告」GvgBattleSkillCardButtonViewのClearBuffView：spCountViewはnull。</color>");
            }
            if (this.buffAura != null)
            {
                this.buffAura.SetActive(false);
            }
            else
            {
                Debug.LogWarning("<color=red>「警告」GvgBattleSkillCardButtonViewのClearBuffView：buffAuraはnull。</color>");
            }
        }

        void Update()
        {
            var myModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
            // FindOwn is queried every frame, so interactability follows SP changes without any
            // event.
            if (myModel.GvgSp < needSp)
            {
                useableCheck = false;
                transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                useableCheck = true;
                transform.GetComponent<Button>().interactable = true;
            }

            // Releasing the mouse ends the long press, which hides the highlight and lets
            // ExecutePress trigger again.
            if (longPressTriggered && Input.GetMouseButtonUp(0))
            {
                longPressTriggered = false;
                cardSelected.gameObject.SetActive(false);
            }

            // Any positive coolTime, whether the initial 4 or a value set from outside, keeps
            // useCheck true. For example, with baseCoolTime 4 and coolTime 1 the mask shows 0.25,
            // and when coolTime crosses zero it is clamped to zero and the lock is released.
            if (coolTime > 0)
            {
                coolTime -= Time.deltaTime;
                useCheck = true;
                coolTimeMask.fillAmount = coolTime / baseCoolTime;

                if (coolTime <= 0)
                {
                    coolTime = 0;
                    useCheck = false;
                    coolTimeMask.fillAmount = 0;
                }
            }
        }

        public void IconSetting(int target, int attack)
        {
            targetType.sprite = this.iconTargetType[target];
            attackType.sprite = this.iconAttackType[attack];
        }

        public override void ExecuteClick(IGvgBattleUiEventHandler controller)
        {
            // Checked before everything else, so taps within half a second of the previous tap on
            // any card are dropped.
            if(Time.time - lastUseCardTime < 0.5f)
            {
                return;
            }

            // The timestamp is updated before the other checks, so even a rejected click restarts
            // the 0.5 s window.
            lastUseCardTime = Time.time;

            if (!GetComponent<Button>().interactable || useCheck)
                return;

            // useCheck stays true after the click. Update clears it only when a positive coolTime
            // reaches zero, so the card stays locked until coolTime is set again.
            useCheck = true;
            
            if (useableCheck)
            {
                usedFlag = true;
                controller.OnUseSkillAttack(CardDataId);
            }
        }

        public override void ExecutePress(IGvgBattleUiEventHandler controller)
        {
            // Long-press details are off unless pressCheck is enabled from outside this method.
            if (!pressCheck)
                return;

            if (!GetComponent<Button>().interactable || usedFlag)
                return;

            // Repeated press callbacks do nothing until Update sees the mouse release.
            if (longPressTriggered)
                return;

            this.longPressTriggered = true;

            cardSelected.gameObject.SetActive(true);

            controller.OnShowSkillDetail(CardDataId);
        }

        public void AutoExecute()
        {
            StartCoroutine(AutoExecuteAsync());
        }

        IEnumerator AutoExecuteAsync()
        {
            // The coroutine runs on this component, so deactivating the card's object stops a
            // pending auto use.
            yield return new WaitUntil(() => { return !useCheck; });

            useCheck = true;

            usedFlag = true;

            // Sent through the BaseController's handler rather than a passed-in controller, since
            // auto use has no button event.
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                (controller, data) =>
                {
                    controller.OnUseSkillAttackWhenAuto(CardDataId);
                });
        }
    }
}

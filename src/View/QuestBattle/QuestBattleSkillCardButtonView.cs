/*
 * Battle skill card button. Init copies the card model into the image, the range and role icons,
 * the attribute, the rarity and the SP cost. Buff calls overlay a power-up arrow, an aura and a
 * reduced SP count. A click uses the skill through OnClickUseSkillAttack, and a long press shows
 * its details and a highlight until the mouse button is released. UpdateExecuteSkillCondition
 * enables or greys the button as current SP crosses the cost, and Update runs a cooldown that
 * blocks clicks while coolTime is positive.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Alice.Model.QuestBattle;
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestBattleSkillCardButtonView : BaseButton<IQuestBattleUiEventHandler,IQuestBattleUiEventHandler>
    {
        [SerializeField] private Image cardImage;
        [SerializeField] private SpCountView spCountView;
        /// <summary>
        /// Here true means clicks are blocked. ExecuteClick sets it after a use, and the cooldown
        /// in Update holds it true until coolTime reaches zero.
        /// </summary>
        [NonSerialized] public bool useCheck;
        public Animator availableAnimator;
        [SerializeField] private Sprite[] iconTargetType;
        [SerializeField] private Sprite[] iconAttackType;
        [SerializeField] private Image targetType;
        [SerializeField] private Image attackType;
        [SerializeField] private GameObject powerUpArrow;
        [SerializeField] private GameObject ultimateCountSkill;
        [SerializeField] private GameObject buffAura;
        public Button button;
        [NonSerialized] public int cardRareCheck = 1;
        private int cardAttributeType;
        private int needSp;
        [NonSerialized] public float coolTime;
        public GameObject coolTimeMask;
        /// <summary>
        /// Set on the first click; after that ExecutePress returns early, so a used card no longer
        /// opens its details on a long press.
        /// </summary>
        private bool usedFlag;
        private bool longPressTriggered;
        private float timePressStarted;
        [SerializeField] private GameObject cardSelected;
        [SerializeField] private GameObject partsGroup;
        [SerializeField] private Image whiteRect;
        public bool pressCheck;
        public int CardDataId { get; private set; }

        public GameObject PartsGroup { get { return partsGroup; } }

        public Image WhiteRect { get { return whiteRect; } }

        public void PowerUpView(bool set)
        {
            powerUpArrow.SetActive(set);
        }
        
        public void UltimateCountUpSkillView(bool set)
        {
            ultimateCountSkill.SetActive(set);
        }
        
        public void Init(QuestBattleCardModel cardModel, Sprite cardImage)
        {
            CardDataId = cardModel.CardDataId;
            cardAttributeType = (int)cardModel.Attribute;
            cardRareCheck = (int)cardModel.Rarity;

            this.cardImage.sprite = cardImage;
            
            // Range and role types are 1-based, so 1 picks the first sprite of each array.
            int targetNum = (int)cardModel.SkillRangeType - 1;
            targetType.sprite = iconTargetType[targetNum];
            
            int attackNum = cardModel.SkillRoleType - 1;
            attackType.sprite = iconAttackType[attackNum];
            
            needSp = cardModel.Sp;
            spCountView.SetSpCount(needSp, false);
        }

        public void SkillBuffEffectView(int effectAttribute, bool onOff)
        {
            // A positive attribute affects only cards of that attribute; zero or less applies the
            // effect to every card.
            if (effectAttribute > 0)
            {
                if (effectAttribute == cardAttributeType)
                {
                    powerUpArrow.SetActive(onOff);
                    buffAura.SetActive(onOff);
                }
            }
            else if (effectAttribute <= 0)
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
                        // changeValue is a reduction in thousandths and the result rounds up.
                        // Example: needSp 5 and changeValue 300 give ceil(5 * 700 / 1000) =
                        // ceil(3.5) = 4. The base needSp is kept unchanged, so turning the buff
                        // off restores it.
                        int newSp = (int)Mathf.Ceil(needSp * (1000f - changeValue) / 1000f);
                        spCountView.SetSpCount(newSp, true);
                        buffAura.SetActive(onOff);
                    }
                    else
                    {
                        spCountView.SetSpCount(needSp, false);
                        buffAura.SetActive(onOff);
                    }
                }
            }
            else if (effectAttribute <= 0)
            {
                if (onOff)
                {
                    int newSp = (int)Mathf.Ceil(needSp * (1000f - changeValue) / 1000f);
                    spCountView.SetSpCount(newSp, true);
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
            powerUpArrow.SetActive(false);
            buffAura.SetActive(false);
            spCountView.SetSpCount(needSp, false);
            buffAura.SetActive(false);
        }

        private void Update()
        {
            if (longPressTriggered)
            {
                // Only the release of mouse button 0 ends the long press and hides the selection
                // highlight.
                if (Input.GetMouseButtonUp(0))
                {
                    longPressTriggered = false;
                    cardSelected.gameObject.SetActive(false);
                }
            }
            
            // Example: coolTime 2 keeps useCheck true for about two seconds of frames. On reaching
            // zero it is clamped, and clicks are allowed again.
            if (coolTime > 0)
            {
                coolTime -= Time.deltaTime;
                useCheck = true;
                if (coolTime <= 0)
                {
                    coolTime = 0;
                    useCheck = false;
                }
            }
        }
        
        public override void ExecuteClick(IQuestBattleUiEventHandler controller)
        {
            if (!GetComponent<Button>().interactable)
            {
                return;
            }
            // Setting useCheck before the call keeps a second click from using the skill again
            // until the cooldown in Update clears it.
            if (useCheck == false)
            {
                useCheck = true;
                usedFlag = true;
                controller.OnClickUseSkillAttack(CardDataId);
            }
        }
        
        public override void ExecutePress(IQuestBattleUiEventHandler controller)
        {
            // pressCheck is a public switch; while it is false, long presses do nothing.
            if (pressCheck == false)
            {
                return;
            }
            if (!GetComponent<Button>().interactable || usedFlag)
            {
                return;
            }
            
            // Repeated press callbacks during one hold are ignored, so the details open only once
            // per press.
            if (longPressTriggered)
            {
                return;
            }

            longPressTriggered = true;
            cardSelected.gameObject.SetActive(true);
            controller.OnClickShowSkillDetail(CardDataId);
        }

        public void UpdateExecuteSkillCondition(int currentSp)
        {
            Button cardButton = transform.GetComponent<Button>();
            // The comparison uses the base needSp, not the buff-reduced cost shown by
            // SkillBuffSpChange. Example: needSp 4 with currentSp 3 greys and disables the button,
            // and a later currentSp of 4 restores white and re-enables it. The interactable check
            // means the colors are only rewritten when the state flips.
            if (currentSp < needSp && cardButton.interactable)
            {
                var cacheColor = cardButton.colors;
                cacheColor.disabledColor = Color.grey;
                cardButton.colors = cacheColor;
                cardButton.interactable = false;
            }
            else if (currentSp >= needSp && !cardButton.interactable)
            {
                var cacheColor = cardButton.colors;
                cacheColor.disabledColor = Color.white;
                cardButton.colors = cacheColor;
                cardButton.interactable = true;
            }
        }
    }
}

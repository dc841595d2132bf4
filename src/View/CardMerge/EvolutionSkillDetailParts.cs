/*
 * Fills the skill-detail panel of the card-merge screen with fixed text and numbers as soon as the
 * component starts. Each serialized field is a value widget for a quest, arena (Gvg) or support
 * skill, in a before-evolution or after-evolution version, and Initialize calls one setter on each
 * widget. The values are literals written in the code, not taken from a card model, so every
 * instance shows the same content. No visibility switching happens here; which rows show is
 * decided by other components.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class EvolutionSkillDetailParts : MonoBehaviour
    {
        /// <summary>
        /// The Header labels only group the fields in the Inspector; every field must be linked in
        /// the scene, because Initialize calls into each one without a null check.
        /// </summary>
        [Header("【進化表示時差分】")]
        [SerializeField] 
            [Header("モノガタリスキル")] 
        private AfterQuestSkillNameValue afterQuestSkillNameValue;
        [SerializeField] private QuestSkillSpValue questSkillSpValue;
        [SerializeField] private QuestSkillAttackRangeValue questSkillAttackRangeValue;
        [SerializeField] private AfterQuestSkillSpValue afterQuestSkillSpValue;
        [SerializeField] private AfterQuestSkillAttackRangeValue afterQuestSkillAttackRangeValue;
        [SerializeField] private QuestSkillLeadTimeValue questSkillLeadTimeValue;
        [SerializeField] private QuestSkillDurationTimeValue questSkillDurationTimeValue;
        [SerializeField]
            [Header("コロシアムスキル")]
        private AfterGvgSkillNameValue afterGvgSkillNameValue;
        [SerializeField] private GvgSkillSpValue gvgSkillSpValue;
        [SerializeField] private GvgSkillAttackRangeValue gvgSkillAttackRangeValue;
        [SerializeField] private AfterGvgSkillSpValue afterGvgSkillSpValue;
        [SerializeField] private AfterGvgSkillAttackRangeValue afterGvgSkillAttackRangeValue;
        [SerializeField] private GvgSkillLeadTimeValue gvgSkillLeadTimeValue;
        [SerializeField] private GvgSkillDurationTimeValue gvgSkillDurationTimeValue;
        [SerializeField]
            [Header("コロシアム補助スキル")]
        private GvgSupportSkillSpValue gvgSupportSkillSpValue;
        [SerializeField] private GvgSupportSkillAttackRangeValue gvgSupportSkillAttackRangeValue;
        /// <summary>
        /// The order of the Header and SerializeField attributes makes no difference, so this field
        /// is serialized the same way as the ones above.
        /// </summary>
        [Header("モノガタリ補助スキル")]
        [SerializeField]  private AfterQuestSupportSkillNameValue afterQuestSupportSkillNameValue;

        /// <summary>
        /// Start runs once, before the component's first frame, so the widgets are filled without
        /// any caller having to invoke Initialize.
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// Being public, Initialize can be called again at any time; each call writes the same
        /// literals again, so repeated calls leave the widgets unchanged.
        /// </summary>
        public void Initialize()
        {
            afterQuestSkillNameValue.SetAfterQuestSkillNameValueView("進化後物語技能名稱");
            // The quest SP is 88 both before and after evolution (see the after-SP line below), so
            // the two widgets show the same number.
            questSkillSpValue.SetQuestSkillSpValueView(88);
            questSkillAttackRangeValue.SetQuestSkillAttackRangeValueView("任務攻擊範圍");
            afterQuestSkillSpValue.SetAfterQuestSkillSpValueView(88);
            afterQuestSkillAttackRangeValue.SetAfterQuestSkillAttackRangeValueView("進化後攻擊範圍");
            questSkillLeadTimeValue.SetQuestSkillLeadTimeValueView(10);
            questSkillDurationTimeValue.SetQuestSkillDurationTimeValueView(10);
            afterGvgSkillNameValue.SetAfterGvgSkillNameValueView("進化後競技場技能名稱");
            // The arena SP uses 77 for both the before and after widgets, while the arena support
            // SP further down uses 88.
            gvgSkillSpValue.SetGvgSkillSpValueView(77);
            gvgSkillAttackRangeValue.SetGvgSkillAttackRangeValueView("競技場範圍");
            afterGvgSkillSpValue.SetAfterGvgSkillSpValueView(77);
            afterGvgSkillAttackRangeValue.SetAfterGvgSkillAttackRangeValueView("進化後競技場範圍");
            gvgSkillLeadTimeValue.SetGvgSkillLeadTimeValueView(10);
            gvgSkillDurationTimeValue.SetGvgSkillDurationTimeValueView(10);
            gvgSupportSkillSpValue.SetGvgSupportSkillSpValueView(88);
            gvgSupportSkillAttackRangeValue.SetGvgSupportSkillAttackRangeValueView("競技場輔助攻擊範圍");
            afterQuestSupportSkillNameValue.SetAfterQuestSupportSkillNameValueView("進化後物語輔助技能名稱");
        }
    }
}

/*
 * Fills the quest skill status block with fixed literal values when the component starts. It
 * covers the current skill's name, SP, duration, lead time, attack range and detail, and the
 * evolved skill's name, SP and range. No card model is read, and which rows are visible is left to
 * other components.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class QuestSkillStatusView : MonoBehaviour
    {
        [SerializeField]
        [Header("モノガタリスキル")]
        private QuestSkillNameValue questSkillNameValue;
        [SerializeField] private QuestSkillSpValue questSkillSpValue;
        [SerializeField] private QuestSkillDurationTimeValue questSkillDurationTimeValue;
        [SerializeField] private QuestSkillLeadTimeValue questSkillLeadTimeValue;
        [SerializeField] private QuestSkillAttackRangeValue questSkillAttackRangeValue;
        [SerializeField] private QuestSkillDetailValue questSkillDetailValue;

        [SerializeField]
        [Header("進化後モノガタリスキル")] private AfterQuestSkillNameValue afterQuestSkillNameValue;

        [SerializeField] private AfterQuestSkillSpValue afterQuestSkillSpValue;
        [SerializeField] private AfterQuestSkillAttackRangeValue afterQuestSkillAttackRangeValue;

        /// <summary>
        /// Start calls Initialize once before the first frame, so every linked widget must be set
        /// in the Inspector or the first setter call fails.
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// The numbers match the arena version: SP 11 before and after, duration 12, lead time 22.
        /// Repeated calls write them again unchanged.
        /// </summary>
        public void Initialize()
        {
            questSkillNameValue.SetQuestSkillNameValueView("物語技能名稱");
            questSkillSpValue.SetQuestSkillSpValueView(11);
            questSkillDurationTimeValue.SetQuestSkillDurationTimeValueView(12);
            questSkillLeadTimeValue.SetQuestSkillLeadTimeValueView(22);
            questSkillAttackRangeValue.SetQuestSkillAttackRangeValueView("物語技能攻擊範圍");
            questSkillDetailValue.SetQuestSkillDetailValueView("物語技能內容");
            afterQuestSkillNameValue.SetAfterQuestSkillNameValueView("進化後物語技能名稱");
            afterQuestSkillSpValue.SetAfterQuestSkillSpValueView(11);
            afterQuestSkillAttackRangeValue.SetAfterQuestSkillAttackRangeValueView("進化後物語技能攻擊範圍");
        }
    }
}

/*
 * Fills the quest skill detail panel on the merge screen from values the caller passes in.
 * SetCardMergeQuestSkillView writes the current name, level, max level and description, and hides
 * the after-merge block. SetAfterCardMergeQuestSkillView writes the same values, shows that block,
 * and fills the after-merge level, max level and experience gauge. Each method sets the block's
 * visibility itself, so the panel shows the right mode whichever was called last.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeQuestSkillDetailParts : MonoBehaviour
    {
        //　モノガタリスキル
        [Header("モノガタリスキル")]
        [SerializeField] private Alice.View.Card.QuestSkillNameValue questSkillNameValue;
        [SerializeField] private Alice.View.Card.QuestSkillLevelValue questSkillLevelValue;
        [SerializeField] private Alice.View.Card.QuestSkillMaxLevelValue questSkillMaxLevelValue;
        [SerializeField] private Alice.View.Card.QuestSkillDetailValue questSkillDetailValue;

        //　合成後モノガタリスキル
        [Header("合成後モノガタリスキル")]
        [SerializeField] private GameObject afterQuestSkillStatusParts;
        [SerializeField] private Alice.View.Card.AfterQuestSkillLevelValue afterQuestSkillLevelValue;
        [SerializeField] private Alice.View.Card.AfterQuestSkillMaxLevelValue afterQuestSkillMaxLevelValue;
        /// <summary>
        /// The gauge is filled through SetQuestSkillExpPercentGaugeBar, the same method the
        /// colosseum panels call.
        /// </summary>
        [SerializeField] private Alice.View.Card.ExpPercentageGauge questSkillExpGauge;

        /// <summary>
        /// Hiding afterQuestSkillStatusParts clears any preview shown by an earlier SetAfter call.
        /// The hidden views keep the values they were given.
        /// </summary>
        public void SetCardMergeQuestSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            string skillDetailValueString
        )
        {
            //　スキル名
            questSkillNameValue.SetQuestSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            questSkillLevelValue.SetQuestSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            questSkillDetailValue.SetQuestSkillDetailValueView(skillDetailValueString);

            afterQuestSkillStatusParts.SetActive(false);
        }

        /// <summary>
        /// The after-level view receives the new level, the old level and the fixed string
        /// "382F28". A skill going from 1 to 3 passes 3 and 1. The after max view is set through
        /// SetAfterQuestSkillMaxLevelValueView, not the limit-break variant that
        /// CardMergeEffectView uses. The gauge gets expPercentValue and isMax unchanged, with true.
        /// </summary>
        public void SetAfterCardMergeQuestSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            int afterSkillLevelValueNum,
            int afterSkillMaxLevelValueNum,
            string skillDetailValueString,
            int expPercentValue,
            bool isMax
            
        )
        {
            //　スキル名
            questSkillNameValue.SetQuestSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            questSkillLevelValue.SetQuestSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            questSkillDetailValue.SetQuestSkillDetailValueView(skillDetailValueString);

            // Reveals the block hidden by SetCardMergeQuestSkillView.
            afterQuestSkillStatusParts.SetActive(true);

            //　合成後スキルレベル値
            afterQuestSkillLevelValue.SetAfterQuestSkillLevelValueView(afterSkillLevelValueNum, skillLevelValueNum, "382F28");

            //　合成後スキルLevel値
            afterQuestSkillMaxLevelValue.SetAfterQuestSkillMaxLevelValueView(afterSkillMaxLevelValueNum);

            //　モノガタリスキルの経験値
            questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

/*
 * Fills the quest support skill detail panel on the merge screen with caller-supplied values.
 * SetCardMergeQuestSupportSkillView writes the name, level, max level and description, then hides
 * the after-merge block. SetAfterCardMergeQuestSupportSkillView writes the same four values, then
 * reveals that block with the after-merge level, after-merge max level and experience gauge.
 * Visibility of the block is set on every call, so either method can follow the other without
 * extra setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeQuestSupportSkillDetailParts : MonoBehaviour
    {
        //　モノガタリ補助スキル
        [Header("モノガタリ補助スキル")]
        [SerializeField] private Alice.View.Card.QuestSupportSkillNameValue questSupportSkillNameValue;
        [SerializeField] private Alice.View.Card.QuestSupportSkillLevelValue questSupportSkillLevelValue;
        [SerializeField] private Alice.View.Card.QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;
        [SerializeField] private Alice.View.Card.QuestSupportSkillDetailValue questSupportSkillDetailValue;
        
        //　合成後モノガタリ補助スキル
        [Header("合成後モノガタリ補助スキル")]
        [SerializeField] private GameObject afterQuestSupportSkillStatusParts;
        [SerializeField] private Alice.View.Card.AfterQuestSupportSkillLevelValue afterQuestSupportSkillLevelValue;
        [SerializeField] private Alice.View.Card.AfterQuestSupportSkillMaxLevelValue afterQuestSupportSkillMaxLevelValue;
        /// <summary>
        /// This panel also drives its gauge through SetQuestSkillExpPercentGaugeBar.
        /// </summary>
        [SerializeField] private Alice.View.Card.ExpPercentageGauge questSupportSkillExpGauge;

        /// <summary>
        /// Hiding the after-merge block takes away a preview left by
        /// SetAfterCardMergeQuestSupportSkillView. The after views keep their last values while
        /// hidden.
        /// </summary>
        public void SetCardMergeQuestSupportSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            string skillDetailValueString
        )
        {
            //　スキル名
            questSupportSkillNameValue.SetQuestSupportSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            questSupportSkillDetailValue.SetQuestSupportSkillDetailValueView(skillDetailValueString);

            afterQuestSupportSkillStatusParts.SetActive(false);
        }

        /// <summary>
        /// Both levels go to the after-level view. A support skill moving from 4 to 6 passes 6 and
        /// 4, together with the fixed string "382F28" that every detail panel uses. The after max
        /// view receives only the new max level. The gauge takes expPercentValue and isMax as
        /// given, with true as the third argument.
        /// </summary>
        public void SetAfterCardMergeQuestSupportSkillView(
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
            questSupportSkillNameValue.SetQuestSupportSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            questSupportSkillDetailValue.SetQuestSupportSkillDetailValueView(skillDetailValueString);

            // Reveals the block that SetCardMergeQuestSupportSkillView hides, before the after
            // values are written.
            afterQuestSupportSkillStatusParts.SetActive(true);

            //　合成後スキルレベル値
            afterQuestSupportSkillLevelValue.SetAfterQuestSupportSkillLevelValueView(afterSkillLevelValueNum, skillLevelValueNum, "382F28");

            //　合成後スキルLevel値
            afterQuestSupportSkillMaxLevelValue.SetAfterQuestSupportSkillMaxLevelValueView(afterSkillMaxLevelValueNum);

            //　モノガタリ補助スキルの経験値
            questSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

/*
 * Fills the colosseum support skill detail panel on the merge screen with caller-supplied values.
 * SetCardMergeGvgSupportSkillView writes the name, level, max level and description, then hides
 * the after-merge block. SetAfterCardMergeGvgSupportSkillView writes the same four values, then
 * reveals that block with the after-merge level, after-merge max level and experience gauge.
 * Because each method sets the block's visibility itself, switching between plain and preview
 * display needs only the matching call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeGvgSupportSkillDetailParts : MonoBehaviour
    {
        //　コロシアム補助スキル
        [Header("コロシアム補助スキル")]
        [SerializeField] private Alice.View.Card.GvgSupportSkillNameValue gvgSupportSkillNameValue;
        [SerializeField] private Alice.View.Card.GvgSupportSkillLevelValue gvgSupportSkillLevelValue;
        [SerializeField] private Alice.View.Card.GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;
        [SerializeField] private Alice.View.Card.GvgSupportSkillDetailValue gvgSupportSkillDetailValue;
        
        //　合成後コロシアム補助スキル
        [SerializeField] [Header("合成後コロシアム補助スキル")] private GameObject afterGvgSupportSkillStatusParts;
        [SerializeField] private Alice.View.Card.AfterGvgSupportSkillLevelValue afterGvgSupportSkillLevelValue;
        [SerializeField] private Alice.View.Card.AfterGvgSupportSkillMaxLevelValue afterGvgSupportSkillMaxLevelValue;
        /// <summary>
        /// Like the other detail panels, this gauge is driven through
        /// SetQuestSkillExpPercentGaugeBar, despite serving the colosseum support skill.
        /// </summary>
        [SerializeField] private Alice.View.Card.ExpPercentageGauge gvgSupportSkillExpGauge;

        /// <summary>
        /// Hiding the after-merge block removes a preview from an earlier SetAfter call. The after
        /// views keep their old values while hidden.
        /// </summary>
        public void SetCardMergeGvgSupportSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            string skillDetailValueString
        )
        {
            //　スキル名
            gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView(skillDetailValueString);

            afterGvgSupportSkillStatusParts.SetActive(false);
        }

        /// <summary>
        /// The old level is passed to the after-level view together with the new one. For a support
        /// skill moving from 2 to 4, it receives 4 and 2 plus the fixed string "382F28". The after
        /// max level view receives only the new max. The gauge gets expPercentValue and isMax as
        /// given, with true as its third argument.
        /// </summary>
        public void SetAfterCardMergeGvgSupportSkillView(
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
            gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView(skillDetailValueString);

            // Reveals the block that SetCardMergeGvgSupportSkillView hides.
            afterGvgSupportSkillStatusParts.SetActive(true);

            //　合成後スキルレベル値
            afterGvgSupportSkillLevelValue.SetAfterGvgSupportSkillLevelValueView(afterSkillLevelValueNum, skillLevelValueNum, "382F28");

            //　合成後スキルLevel値
            afterGvgSupportSkillMaxLevelValue.SetAfterGvgSupportSkillMaxLevelValueView(afterSkillMaxLevelValueNum);

            //　コロシアム補助スキルの経験値
            gvgSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

/*
 * Fills the colosseum skill detail panel on the merge screen from plain values passed by the
 * caller. SetCardMergeGvgSkillView shows the current name, level, max level and description, and
 * hides the after-merge block. SetAfterCardMergeGvgSkillView writes the same four values, shows
 * that block, and adds the after-merge level, max level and experience gauge. Each method sets the
 * block's visibility itself, so they can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeGvgSkillDetailParts : MonoBehaviour
    {
        //　コロシアムスキル
        [Header("コロシアムスキル")]
        [SerializeField] private Alice.View.Card.GvgSkillNameValue gvgSkillNameValue;
        [SerializeField] private Alice.View.Card.GvgSkillLevelValue gvgSkillLevelValue;
        [SerializeField] private Alice.View.Card.GvgSkillMaxLevelValue gvgSkillMaxLevelValue;
        [SerializeField] private Alice.View.Card.GvgSkillDetailValue gvgSkillDetailValue;
        
        //　合成後コロシアムスキル
        [Header("合成後コロシアムスキル")]
        [SerializeField] private GameObject afterGvgSkillStatusParts;
        [SerializeField] private Alice.View.Card.AfterGvgSkillLevelValue afterGvgSkillLevelValue;
        [SerializeField] private Alice.View.Card.AfterGvgSkillMaxLevelValue afterGvgSkillMaxLevelValue;
        /// <summary>
        /// The gauge is filled through its quest-named SetQuestSkillExpPercentGaugeBar method, the
        /// same call used by every detail panel here.
        /// </summary>
        [SerializeField] private Alice.View.Card.ExpPercentageGauge gvgSkillExpGauge;

        /// <summary>
        /// Hiding afterGvgSkillStatusParts removes any preview shown by an earlier SetAfter call.
        /// The values written then stay in the hidden views until overwritten.
        /// </summary>
        public void SetCardMergeGvgSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            string skillDetailValueString
        )
        {
            //　スキル名
            gvgSkillNameValue.SetGvgSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            gvgSkillLevelValue.SetGvgSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            gvgSkillDetailValue.SetGvgSkillDetailValueView(skillDetailValueString);

            afterGvgSkillStatusParts.SetActive(false);
        }

        /// <summary>
        /// The after-level view receives both the new and the old level. For a skill going from
        /// level 3 to 5, it gets 5 and 3 with the fixed string "382F28", which differs from the
        /// string CardMergeEffectView passes. expPercentValue and isMax go to the gauge unchanged,
        /// with true as the third argument.
        /// </summary>
        public void SetAfterCardMergeGvgSkillView(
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
            gvgSkillNameValue.SetGvgSkillNameValueView(skillNameValueString);

            //　スキルレベル値
            gvgSkillLevelValue.SetGvgSkillLevelValueView(skillLevelValueNum);

            //　スキルレベルMax値
            gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(skillMaxLevelValueNum);

            //　スキル詳細値
            gvgSkillDetailValue.SetGvgSkillDetailValueView(skillDetailValueString);

            // Shows the block that SetCardMergeGvgSkillView hides, before its values are written.
            afterGvgSkillStatusParts.SetActive(true);

            //　合成後スキルレベル値
            afterGvgSkillLevelValue.SetAfterGvgSkillLevelValueView(afterSkillLevelValueNum, skillLevelValueNum, "382F28");

            //　合成後スキルLevel値
            afterGvgSkillMaxLevelValue.SetAfterGvgSkillMaxLevelValueView(afterSkillMaxLevelValueNum);

            //　コロシアムスキルの経験値
            gvgSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

/*
 * Fills the story support skill section. Its one setter copies name, level, maximum level,
 * experience to next level, detail and the experience gauge into their widgets. It is the only
 * part the protector layout of CardDetailSkillDetailParts shows.
 */
using UnityEngine;
using Alice.View.Card;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細モノガタリ補助スキル詳細パーツView
    /// </summary>
    public class CardDetailQuestSupportSkillDetailParts : MonoBehaviour
    {
        /// <summary>モノガタリ補助スキル名</summary>
        [SerializeField, Header("モノガタリ補助スキル")] private QuestSupportSkillNameValue questSupportSkillNameValue;

        /// <summary>モノガタリ補助スキルレベル</summary>
        [SerializeField] private QuestSupportSkillLevelValue questSupportSkillLevelValue;

        /// <summary>モノガタリ補助スキルレベルMAX</summary>
        [SerializeField] private QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;

        /// <summary>モノガタリ補助スキル次のレベルまでの経験値</summary>
        [SerializeField] private QuestSupportSkillNextLevelExpValue questSupportSkillNextLevelExpValue;

        /// <summary>モノガタリ補助スキルレベル詳細</summary>
        [SerializeField] private QuestSupportSkillDetailValue questSupportSkillDetailValue;

        /// <summary>モノガタリ補助スキル経験値ゲージ%</summary>
        [SerializeField] private ExpPercentageGauge questSupportSkillExpGauge;

        /// <summary>
        /// カード詳細モノガタリ補助スキル詳細パーツView
        /// </summary>
        public void SetCardDetailQuestSupportSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            int skillNextLevelExpValueNum,
            string skillDetailValueString,
            int expPercentValue,
            bool isMax
            )
        {
            // Unlike the arena support setter, this setter takes the detail text before the
            // experience percent and max flag. Because the experience percent is an int, the flag
            // a bool and the detail a string, passing arguments in the other setter's order fails
            // to compile.
            questSupportSkillNameValue.SetQuestSupportSkillNameValueView(skillNameValueString);

            questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(skillLevelValueNum);

            questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            questSupportSkillNextLevelExpValue.SetQuestSupportSkillNextLevelExpValueView(skillNextLevelExpValueNum);

            questSupportSkillDetailValue.SetQuestSupportSkillDetailValueView(skillDetailValueString);

            // The int percent and the max flag reach the gauge with a fixed true, written last
            // after all the text widgets.
            questSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

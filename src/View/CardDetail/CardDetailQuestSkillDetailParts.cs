/*
 * Fills the story skill section of a card detail, mirroring the arena skill section. A weapon
 * setter writes name, weapon SP, range, level, maximum level, experience to next level, the
 * experience gauge and detail. An art setter writes name, a separate art SP widget, lead time,
 * duration and detail. Neither setter activates or hides widgets, and the art setter leaves the
 * range, level and experience widgets untouched.
 */
using UnityEngine;
using Alice.View.Card;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細モノガタリスキル詳細パーツView
    /// </summary>
    public class CardDetailQuestSkillDetailParts : MonoBehaviour
    {
        /// <summary>モノガタリスキル名</summary>
        [SerializeField, Header("コロシアムスキル")] private QuestSkillNameValue questSkillNameValue;

        /// <summary>モノガタリSP</summary>
        [SerializeField] private QuestSkillSpValue weaponQuestSkillSpValue;

        /// <summary>モノガタリSP</summary>
        [SerializeField] private QuestSkillSpValue artQuestSkillSpValue;

        /// <summary>モノガタリ射程</summary>
        [SerializeField] private QuestSkillAttackRangeValue questSkillAttackRangeValue;

        /// <summary>モノガタリレベル</summary>
        [SerializeField] private QuestSkillLevelValue questSkillLevelValue;

        /// <summary>モノガタリレベルMAX</summary>
        [SerializeField] private QuestSkillMaxLevelValue questSkillMaxLevelValue;

        /// <summary>モノガタリ次のレベルまでの最大経験値</summary>
        [SerializeField] private QuestSkillNextLevelExpValue questSkillNextLevelExpValue;

        /// <summary>モノガタリ心詳細</summary>
        [SerializeField] private QuestSkillDetailValue questSkillDetailValue;

        /// <summary>モノガタリ経験値ゲージ%</summary>
        [SerializeField] private ExpPercentageGauge questSkillExpGauge;

        /// <summary>モノガタリ発動までの時間</summary>
        [SerializeField] private QuestSkillLeadTimeValue questSkillLeadTimeValue;

        /// <summary>モノガタリ持続時間</summary>
        [SerializeField] private QuestSkillDurationTimeValue questSkillDurationTimeValue;

        /// <summary>
        /// 武器カード詳細モノガタリ心View
        /// </summary>
        public void SetWeaponCardDetailGvgSkillView(
            string skillNameValueString,
            int skillSpValueNum,
            string skillAttackRangeValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            int skillNextLevelExpValueNum,
            int expPercentValue,
            bool isMax,
            string skillDetailValueString
            )
        {
            // This weapon setter fills only story widgets; CardDetailSkillDetailParts passes it
            // the first nine weapon-layout arguments.
            questSkillNameValue.SetQuestSkillNameValueView(skillNameValueString);

            // SP is written before range here, the reverse of the arena weapon setter. Callers
            // rely only on the parameter order, which both setters share.
            weaponQuestSkillSpValue.SetQuestSkillSpValueView(skillSpValueNum);

            questSkillAttackRangeValue.SetQuestSkillAttackRangeValueView(skillAttackRangeValueString);

            questSkillLevelValue.SetQuestSkillLevelValueView(skillLevelValueNum);

            questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(skillMaxLevelValueNum);

            questSkillNextLevelExpValue.SetQuestSkillNextLevelExpValueView(skillNextLevelExpValueNum);

            // The experience percent and max flag go to the gauge with a fixed true, as in the
            // other skill parts.
            questSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);

            questSkillDetailValue.SetQuestSkillDetailValueView(skillDetailValueString);
        }

        /// <summary>
        /// 強化・進化時武器カード詳細モノガタリ心View
        /// </summary>
        public void SetArtCardDetailQuestSkillView(
            string skillNameValueString,
            int skillSpValueNum,
            int skillLeadTimeValueNum,
            int skillDurationTimeValueNum,
            string skillDetailValueString
            )
        {
            // The art path shares the name and detail widgets with the weapon path.
            questSkillNameValue.SetQuestSkillNameValueView(skillNameValueString);

            // Uses the art SP widget, a separate reference from the weapon SP widget.
            artQuestSkillSpValue.SetQuestSkillSpValueView(skillSpValueNum);

            questSkillLeadTimeValue.SetQuestSkillLeadTimeValueView(skillLeadTimeValueNum);

            // Lead time and duration are passed through unchanged as ints.
            questSkillDurationTimeValue.SetQuestSkillDurationTimeValueView(skillDurationTimeValueNum);

            questSkillDetailValue.SetQuestSkillDetailValueView(skillDetailValueString);
        }
    }
}

/*
 * Fills the arena skill section of a card detail with one of two widget sets. The weapon setter
 * writes name, range, level, maximum level, experience to next level, the experience gauge and
 * detail, using the weapon SP widget. The art setter writes name, lead time, duration and detail,
 * using a separate art SP widget. Neither setter changes which widgets are active.
 */
using UnityEngine;
using Alice.View.Card;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細コロシアムスキル詳細パーツView
    /// </summary>
    public class CardDetailGvgSkillDetailParts : MonoBehaviour
    {
        /// <summary>コロシアムスキル名</summary>
        [SerializeField, Header("コロシアムスキル")] private GvgSkillNameValue gvgSkillNameValue;

        /// <summary>コロシアムSP</summary>
        [SerializeField] private GvgSkillSpValue weaponGvgSkillSpValue;

        /// <summary>コロシアムSP</summary>
        [SerializeField] private GvgSkillSpValue artGvgSkillSpValue;

        /// <summary>コロシアム射程</summary>
        [SerializeField] private GvgSkillAttackRangeValue gvgSkillAttackRangeValue;

        /// <summary>コロシアムレベル</summary>
        [SerializeField] private GvgSkillLevelValue gvgSkillLevelValue;

        /// <summary>コロシアムレベルMAX</summary>
        [SerializeField] private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;

        /// <summary>コロシアム次のレベルまでの経験値</summary>
        [SerializeField] private GvgSkillNextLevelExpValue gvgSkillNextLevelExpValue;

        /// <summary>コロシアム心詳細</summary>
        [SerializeField] private GvgSkillDetailValue gvgSkillDetailValue;

        /// <summary>コロシアム経験値ゲージ%</summary>
        [SerializeField] private ExpPercentageGauge gvgSkillExpGauge;

        /// <summary>コロシアム発動までの時間</summary>
        [SerializeField] private GvgSkillLeadTimeValue gvgSkillLeadTimeValue;

        /// <summary>コロシアム持続時間</summary>
        [SerializeField] private GvgSkillDurationTimeValue gvgSkillDurationTimeValue;

        /// <summary>
        /// 武器カード詳細コロシアム心View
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
            // Called by the weapon layout of CardDetailSkillDetailParts with the arena arguments.
            // The name and detail widgets are shared with the art setter.
            gvgSkillNameValue.SetGvgSkillNameValueView(skillNameValueString);

            gvgSkillAttackRangeValue.SetGvgSkillAttackRangeValueView(skillAttackRangeValueString);

            weaponGvgSkillSpValue.SetGvgSkillSpValueView(skillSpValueNum);

            gvgSkillLevelValue.SetGvgSkillLevelValueView(skillLevelValueNum);

            gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(skillMaxLevelValueNum);

            gvgSkillNextLevelExpValue.SetGvgSkillNextLevelExpValueView(skillNextLevelExpValueNum);

            // The int experience percent and the max flag go on to the gauge together with a fixed
            // true.
            gvgSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);

            gvgSkillDetailValue.SetGvgSkillDetailValueView(skillDetailValueString);
        }

        /// <summary>
        /// 強化・進化時武器カード詳細コロシアム心View
        /// </summary>
        public void SetArtCardDetailGvgSkillView(
            string skillNameValueString,
            int skillSpValueNum,
            int skillLeadTimeValueNum,
            int skillDurationTimeValueNum,
            string skillDetailValueString
            )
        {
            // On the art path the range, level and experience widgets are not written, so any
            // values from an earlier weapon call stay in them.
            gvgSkillNameValue.SetGvgSkillNameValueView(skillNameValueString);

            // This writes artGvgSkillSpValue, not weaponGvgSkillSpValue; the two are separate
            // inspector references.
            artGvgSkillSpValue.SetGvgSkillSpValueView(skillSpValueNum);

            gvgSkillLeadTimeValue.SetGvgSkillLeadTimeValueView(skillLeadTimeValueNum);

            gvgSkillDurationTimeValue.SetGvgSkillDurationTimeValueView(skillDurationTimeValueNum);

            gvgSkillDetailValue.SetGvgSkillDetailValueView(skillDetailValueString);
        }
    }
}

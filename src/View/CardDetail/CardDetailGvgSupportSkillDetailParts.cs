/*
 * Fills the arena support skill section. Its one setter copies name, level, maximum level,
 * experience to next level, detail and the experience gauge into their widgets. It is reached from
 * the weapon layout of CardDetailSkillDetailParts only when a support skill name is given.
 */
using UnityEngine;
using Alice.View.Card;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細コロシアム補助スキル詳細パーツView
    /// </summary>
    public class CardDetailGvgSupportSkillDetailParts : MonoBehaviour
    {
        /// <summary>コロシアム補助スキル名</summary>
        [SerializeField, Header("コロシアム補助スキル")] private GvgSupportSkillNameValue gvgSupportSkillNameValue;

        /// <summary>コロシアム補助スキルレベル</summary>
        [SerializeField] private GvgSupportSkillLevelValue gvgSupportSkillLevelValue;

        /// <summary>コロシアム補助スキルレベルMAX</summary>
        [SerializeField] private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;

        /// <summary>コロシアム補助スキル次のレベルまでの経験値</summary>
        [SerializeField] private GvgSupportSkillNextLevelExpValue gvgSupportSkillNextLevelExpValue;

        /// <summary>コロシアム補助スキル詳細</summary>
        [SerializeField] private GvgSupportSkillDetailValue gvgSupportSkillDetailValue;

        /// <summary>コロシアム補助スキル経験値ゲージ%</summary>
        [SerializeField] private ExpPercentageGauge gvgSupportSkillExpGauge;

        /// <summary>
        /// カード詳細コロシアム補助スキル詳細パーツView
        /// </summary>
        public void SetCardDetailGvgSupportSkillView(
            string skillNameValueString,
            int skillLevelValueNum,
            int skillMaxLevelValueNum,
            int skillNextLevelExpValueNum,
            int expPercentValue,
            bool isMax,
            string skillDetailValueString
            )
        {
            // Parameters arrive with the experience percent and max flag before the detail text,
            // but the detail widget is written before the gauge. Callers must follow the parameter
            // order, not the write order.
            gvgSupportSkillNameValue.SetGvgSupportSkillNameValueView(skillNameValueString);

            gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(skillLevelValueNum);

            gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(skillMaxLevelValueNum);

            gvgSupportSkillNextLevelExpValue.SetGvgSupportSkillNextLevelExpValueView(skillNextLevelExpValueNum);

            gvgSupportSkillDetailValue.SetGvgSupportSkillDetailValueView(skillDetailValueString);

            // Same gauge call as the other skill parts, with a fixed true as the third argument.
            gvgSupportSkillExpGauge.SetQuestSkillExpPercentGaugeBar(expPercentValue, isMax, true);
        }
    }
}

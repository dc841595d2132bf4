/*
 * Fills the arena (Gvg) skill status block with fixed literal text and numbers when the component
 * starts: name, SP, duration, lead time, attack range and detail for the current skill, plus name,
 * SP and range for the evolved one. The values do not come from a card model, and no rows are
 * shown or hidden here.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class GvgSkillStatusView : MonoBehaviour
    {
        [Header("コロシアムスキル")]
        [SerializeField] private GvgSkillNameValue gvgSkillNameValue;
        [SerializeField] private GvgSkillSpValue gvgSkillSpValue;
        [SerializeField] private GvgSkillDurationTimeValue gvgSkillDurationTimeValue;
        [SerializeField] private GvgSkillLeadTimeValue gvgSkillLeadTimeValue;
        [SerializeField] private GvgSkillAttackRangeValue gvgSkillAttackRangeValue;
        [SerializeField] private GvgSkillDetailValue gvgSkillDetailValue;

        [SerializeField]
        [Header("進化後コロシアムスキル")] private AfterGvgSkillNameValue afterGvgSkillNameValue;

        [SerializeField] private AfterGvgSkillSpValue afterGvgSkillSpValue;
        [SerializeField] private AfterGvgSkillAttackRangeValue afterGvgSkillAttackRangeValue;

        /// <summary>
        /// Start runs Initialize once, before the first frame, so the block is filled without an
        /// outside call.
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// Calling this again writes the same literals. SP is 11 for both the current and evolved
        /// skill, duration is 12 and lead time is 22.
        /// </summary>
        public void Initialize()
        {
            gvgSkillNameValue.SetGvgSkillNameValueView("競技場技能名稱");
            gvgSkillSpValue.SetGvgSkillSpValueView(11);
            gvgSkillDurationTimeValue.SetGvgSkillDurationTimeValueView(12);
            gvgSkillLeadTimeValue.SetGvgSkillLeadTimeValueView(22);
            gvgSkillAttackRangeValue.SetGvgSkillAttackRangeValueView("競技場技能攻擊範圍");
            gvgSkillDetailValue.SetGvgSkillDetailValueView("競技場技能內容");
            afterGvgSkillNameValue.SetAfterGvgSkillNameValueView("進化後競技場技能名稱");
            afterGvgSkillSpValue.SetAfterGvgSkillSpValueView(11);
            afterGvgSkillAttackRangeValue.SetAfterGvgSkillAttackRangeValueView("進化後競技場技能攻擊範圍");
        }
    }
}

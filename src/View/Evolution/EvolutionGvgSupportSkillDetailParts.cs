/*
 * Writes the four text fields of one colosseum support skill row. It changes no visibility, which
 * the caller sets from the skill master id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionGvgSupportSkillDetailParts : MonoBehaviour
    {
        [Header("コロシアム補助スキル")]
        [SerializeField] private Text gvgSupportSkillNameValueText;
        [SerializeField] private Text gvgSupportSkillSpValueText;
        [SerializeField] private Text gvgSupportSkillAttackRangeValueText;
        [SerializeField] private Text gvgSupportSkillDetailValueText;

        /// <summary>
        /// SP is written with ToString, and the name, detail and range strings are assigned as
        /// given.
        /// </summary>
        public void SetEvolutionGvgSupportSkillView(int gvgSupportSkillMstId,
            string skillNameValueString,
            int skillSpValueNum,
            string skillAttackRangeValueString,
            string skillDetailValueString,int afterGvgSupportSkillMstId)
        {
            gvgSupportSkillNameValueText.text = skillNameValueString;
            gvgSupportSkillSpValueText.text = skillSpValueNum.ToString();
            gvgSupportSkillDetailValueText.text = skillDetailValueString;
            gvgSupportSkillAttackRangeValueText.text = skillAttackRangeValueString;
        }
    }
}

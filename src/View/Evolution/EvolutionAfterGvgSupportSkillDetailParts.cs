/*
 * Fills the after-evolution colosseum support-skill texts: the name, plus SP, attack range and
 * detail. The name is coloured by whether the skill id is unchanged. Unlike the colosseum skill
 * panel, no sub-views are toggled.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionAfterGvgSupportSkillDetailParts : MonoBehaviour
    {
        #region SerializedField

        [SerializeField]
        [Header("コロシアム補助スキル")]
        private Text afterGvgSupportSkillNameValueText;

        [SerializeField]
        private Text gvgSupportSkillSpValueText;

        [SerializeField]
        private Text gvgSupportSkillAttackRangeValueText;

        [SerializeField]
        private Text gvgSupportSkillDetailValueText;

        #endregion SerializedField

        #region Public method.

        /// <summary>
        /// The parameter order differs from the other skill setters: the new name and the new id
        /// come last, after the SP, range and detail values.
        /// </summary>
        public void SetEvolutionGvgSupportSkillView(int gvgSupportSkillMstId, int skillSpValueNum, string skillAttackRangeValueString,
            string skillDetailValueString, string afterSkillNameValueString, int afterGvgSupportSkillMstId)
        {
            // Equal ids take the first colour and differing ids take the second; the log calls
            // only write to the Unity console.
            if (gvgSupportSkillMstId == afterGvgSupportSkillMstId)
            {
                Debug.Log("aaa");
                afterGvgSupportSkillNameValueText.text = ViewDefine.ColorText(afterSkillNameValueString, "382F28");
            }
            else
            {
                Debug.Log("bbb");
                afterGvgSupportSkillNameValueText.text = ViewDefine.ColorText(afterSkillNameValueString, "B42F00");
            }

            gvgSupportSkillSpValueText.text = skillSpValueNum.ToString();
            gvgSupportSkillDetailValueText.text = skillDetailValueString;
            gvgSupportSkillAttackRangeValueText.text = skillAttackRangeValueString;
        }

        #endregion Public method.
    }
}

/*
 * Fills the after-evolution colosseum skill panel for either a weapon card or an art card. Both
 * setters write the name and detail texts, colour the name by whether the skill id changed, and
 * then switch which of the two sub-views is active, so the last call decides the visible layout.
 * The art setter also splits the lead and duration times, which are given in seconds, into minutes
 * and seconds.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Alice.View.Evolution
{
    public class EvolutionAfterGvgSkillDetailParts : MonoBehaviour
    {
        #region SerializedField

        [Header("コロシアムスキル（共通）")]
        [SerializeField]
        private Text afterGvgSkillNameValueText;

        [SerializeField]
        private Text afterGvgSkillDetailValueText;

        [SerializeField]
        [Header("合成後コロシアムスキル（武器）")]
        private GameObject afterGvgSkillView;

        [SerializeField]
        private Text afterGvgSkillSpValueText;

        [SerializeField]
        private Text afterGvgSkillAttackRangeValueText;

        [Header("コロシアムスキル（ナイトメア）")]
        [SerializeField]
        private GameObject artSkillView;

        [SerializeField]
        private Text artGvgSkillSpValueText;

        [SerializeField]
        private Text gvgSkillLeadTimeMinutesHeadingText;

        [SerializeField]
        private Text gvgSkillLeadTimeMinutesValueText;

        [SerializeField]
        private Text gvgSkillLeadTimeSecondsValueText;
        
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesHeadingText;

        [SerializeField]
        private Text gvgSkillDurationTimeMinutesValueText;

        [SerializeField]
        private Text gvgSkillDurationTimeSecondsValueText;

        #endregion SerializedField

        #region Public method.

        public void SetWeaponEvolutionGvgSkillView(int gvgSkillMstId, int afterGvgSkillMstId, string afterGvgSkillNameValueString, int afterGvgSkillSpValueNum, string afterGvgSkillAttackRangeValueString,
            string afterGvgSkillDetailValueString)
        {
            // The name colour marks whether evolution keeps the same skill id (first colour) or
            // changes it (second colour).
            if (gvgSkillMstId == afterGvgSkillMstId)
            {
                afterGvgSkillNameValueText.text = ViewDefine.ColorText(afterGvgSkillNameValueString, "382F28");
            }
            else
            {
                afterGvgSkillNameValueText.text = ViewDefine.ColorText(afterGvgSkillNameValueString, "B42F00");
            }

            // SP and range go to the weapon sub-view's own texts; the art sub-view has a separate
            // SP text.
            afterGvgSkillSpValueText.text = afterGvgSkillSpValueNum.ToString();
            afterGvgSkillAttackRangeValueText.text = afterGvgSkillAttackRangeValueString;

            afterGvgSkillDetailValueText.text = afterGvgSkillDetailValueString;
            afterGvgSkillView.SetActive(true);
            artSkillView.SetActive(false);
        }

        /// <summary>
        /// Lead and duration times are taken in whole seconds and shown as minutes plus seconds.
        /// </summary>
        public void SetArtEvolutionGvgSkillView(int gvgSkillMstId, int afterGvgSkillMstId, string afterGvgSkillNameValueString, int afterGvgSkillSpValueNum, int skillLeadTimeValueNum, int skillDurationTimeValueNum,
            string afterGvgSkillDetailValueString)
        {
            if (gvgSkillMstId == afterGvgSkillMstId)
            {
                afterGvgSkillNameValueText.text = ViewDefine.ColorText(afterGvgSkillNameValueString, "382F28");
            }
            else
            {
                afterGvgSkillNameValueText.text = ViewDefine.ColorText(afterGvgSkillNameValueString, "B42F00");
            }            
            
            afterGvgSkillDetailValueText.text = afterGvgSkillDetailValueString;
            artGvgSkillSpValueText.text = afterGvgSkillSpValueNum.ToString();

            // Example: 75 seconds gives Minutes 1 and Seconds 15, so both parts are shown. 45
            // seconds gives Minutes 0, which hides the minutes heading and value and shows only
            // 45.
            TimeSpan skillLeadTimeValueMSecondsValue = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            // The minutes text is rewritten only when the minutes are positive; while it is
            // hidden, it keeps its old value.
            if(0 < skillLeadTimeValueMSecondsValue.Minutes)
            {
                gvgSkillLeadTimeMinutesValueText.text = skillLeadTimeValueMSecondsValue.Minutes.ToString();
            }
            gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < skillLeadTimeValueMSecondsValue.Minutes);
            gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < skillLeadTimeValueMSecondsValue.Minutes);
            // TimeSpan.Minutes is the 0–59 component, so whole hours are dropped: 3700 seconds
            // shows as 1 minute 40 seconds.
            gvgSkillLeadTimeSecondsValueText.text = skillLeadTimeValueMSecondsValue.Seconds.ToString();

            // The duration uses the same minutes/seconds split and hiding rule as the lead time.
            TimeSpan skillDurationTimeValueMSecondsValue = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            if (0 < skillDurationTimeValueMSecondsValue.Minutes)
            {
                gvgSkillDurationTimeMinutesValueText.text = skillDurationTimeValueMSecondsValue.Minutes.ToString();
            }
            gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < skillDurationTimeValueMSecondsValue.Minutes);
            gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < skillDurationTimeValueMSecondsValue.Minutes);
            gvgSkillDurationTimeSecondsValueText.text = skillDurationTimeValueMSecondsValue.Seconds.ToString();

            // This reverses the weapon setter's toggling: the weapon view goes off and the art
            // view comes on.
            afterGvgSkillView.SetActive(false);
            artSkillView.SetActive(true);
        }

        #endregion Public method.
    }
}

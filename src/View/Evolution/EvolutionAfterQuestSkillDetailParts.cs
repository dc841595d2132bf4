/*
 * Fills the after-evolution story skill panel for weapon or art cards, mirroring the colosseum
 * version. It adds a switch that shows or hides the after-values and an early exit when there is
 * no skill. Each setter colours the name by whether the skill id changes, fills its own sub-view's
 * texts, and activates that sub-view while hiding the other. A zero skill id deactivates the whole
 * panel instead.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Alice.View.Evolution
{
    public class EvolutionAfterQuestSkillDetailParts : MonoBehaviour
    {
        #region SerializedField

        [SerializeField]
        [Header("モノガタリスキル（共通）")]
        private Text afterQuestSkillNameValueText;

        [SerializeField]
        private Text afterQuestSkillDetailValueText;

        [SerializeField]
        [Header("合成後モノガタリスキル（武器）")]
        private GameObject afterQuestSkillView;

        [SerializeField]
        private Text afterQuestSkillSpValueText;

        [SerializeField]
        private Text afterQuestSkillAttackRangeValueText;

        [SerializeField]
        [Header("モノガタリスキル（ナイトメア）")]
        private GameObject artSkillView;

        [SerializeField]
        private Text artQuestSkillSpValueText;

        [SerializeField]
        private Text afterQuestSkillLeadTimeMinutesHeadingText;

        [SerializeField]
        private Text afterQuestSkillLeadTimeMinutesValueText;

        [SerializeField]
        private Text afterQuestSkillLeadTimeSecondsValueText;


        [SerializeField]
        private Text afterQuestSkillDurationTimeMinutesHeadingText;

        [SerializeField]
        private Text afterQuestSkillDurationTimeMinutesValueText;

        [SerializeField]
        private Text afterQuestSkillDurationTimeSecondsValueText;

        #endregion SerializedField

        #region Public method.

        /// <summary>
        /// 装備進化時のスキルスキル詳細部分の切り替え
        /// </summary>
        public void SetEvolutionQuestSkillDetailViewChange(bool isAfter)
        {
            // Each text is toggled on its own. Both sub-view roots and the art SP text are left as
            // they are.
            afterQuestSkillNameValueText.gameObject.SetActive(isAfter);
            afterQuestSkillSpValueText.gameObject.SetActive(isAfter);
            afterQuestSkillAttackRangeValueText.gameObject.SetActive(isAfter);
            afterQuestSkillLeadTimeMinutesHeadingText.gameObject.SetActive(isAfter);
            afterQuestSkillLeadTimeMinutesValueText.gameObject.SetActive(isAfter);
            afterQuestSkillLeadTimeSecondsValueText.gameObject.SetActive(isAfter);
            afterQuestSkillDurationTimeMinutesHeadingText.gameObject.SetActive(isAfter);
            afterQuestSkillDurationTimeMinutesValueText.gameObject.SetActive(isAfter);
            afterQuestSkillDurationTimeSecondsValueText.gameObject.SetActive(isAfter);
            afterQuestSkillDetailValueText.gameObject.SetActive(isAfter);
        }

        /// <summary>
        /// Takes the range as a string and the SP as a number; both are written straight to the
        /// weapon sub-view texts.
        /// </summary>
        public void SetWeaponEvolutionQuestSkillView(int questSkillMstId, int afterQuestSkillMstId, string afterQuestSkillNameValueString, int afterQuestSkillSpValueNum, string afterQuestSkillAttackRangeValueString,
            string afterQuestSkillDetailValueString)
        {
            // The weapon setter tests the current skill id for zero, while the art setter tests
            // the after id. On zero, the panel is deactivated and no text is written. Nothing in
            // this class reactivates the panel, so it stays hidden until other code turns it on.
            if (questSkillMstId == 0)
            {
                //バトルスキル無し
                this.gameObject.SetActive(false);
                return;
            }

            // Example: ids 12 and 12 give the first colour; ids 12 and 15 give the second, marking
            // a changed skill.
            if (questSkillMstId == afterQuestSkillMstId)
            {
                afterQuestSkillNameValueText.text = ViewDefine.ColorText(afterQuestSkillNameValueString, "382F28");
            }
            else
            {
                afterQuestSkillNameValueText.text = ViewDefine.ColorText(afterQuestSkillNameValueString, "B42F00");
            }

            // This is the weapon layout's SP text; the art setter writes artQuestSkillSpValueText
            // instead.
            afterQuestSkillSpValueText.text = afterQuestSkillSpValueNum.ToString();
            afterQuestSkillAttackRangeValueText.text = afterQuestSkillAttackRangeValueString;
    
            afterQuestSkillDetailValueText.text = afterQuestSkillDetailValueString;

            // The art view is turned off and the weapon view is shown.
            artSkillView.SetActive(false);
            afterQuestSkillView.SetActive(true);
        }

        /// <summary>
        /// Lead and duration times arrive in seconds and are shown as minutes plus seconds.
        /// </summary>
        public void SetArtEvolutionQuestSkillView(int questSkillMstId, int afterQuestSkillMstId, string afterQuestSkillNameValueString, int afterQuestSkillSpValueNum, int afterQuestSkillLeadTimeValueNum, int afterQuestSkillDurationTimeValueNum,
            string afterQuestSkillDetailValueString)
        {

            // Here the after-evolution id decides whether there is a skill to show.
            if (afterQuestSkillMstId == 0)
            {
                //バトルスキル無し
                this.gameObject.SetActive(false);
                return;
            }

            if (questSkillMstId == afterQuestSkillMstId)
            {
                afterQuestSkillNameValueText.text = ViewDefine.ColorText(afterQuestSkillNameValueString, "382F28");
            }
            else
            {
                afterQuestSkillNameValueText.text = ViewDefine.ColorText(afterQuestSkillNameValueString, "B42F00");
            }            

            artQuestSkillSpValueText.text = afterQuestSkillSpValueNum.ToString();

            // Example: 130 seconds splits into Minutes 2 and Seconds 10. Under 60 seconds, the
            // minutes heading and value are hidden and keep their previous text.
            TimeSpan skillLeadTimeValueMSecondsValue = TimeSpan.FromSeconds(afterQuestSkillLeadTimeValueNum);
            if (0 < skillLeadTimeValueMSecondsValue.Minutes)
            {
                afterQuestSkillLeadTimeMinutesValueText.text = skillLeadTimeValueMSecondsValue.Minutes.ToString();
            }
            afterQuestSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < skillLeadTimeValueMSecondsValue.Minutes);
            afterQuestSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < skillLeadTimeValueMSecondsValue.Minutes);
            // Seconds is the 0–59 component, and Minutes drops whole hours, so 3661 seconds shows
            // as 1 minute 1 second.
            afterQuestSkillLeadTimeSecondsValueText.text = skillLeadTimeValueMSecondsValue.Seconds.ToString();

            // The duration follows the same split and hiding rule as the lead time.
            TimeSpan skillDurationTimeValueMSecondsValue = TimeSpan.FromSeconds(afterQuestSkillDurationTimeValueNum);
            if (0 < skillDurationTimeValueMSecondsValue.Minutes)
            {
                afterQuestSkillDurationTimeMinutesValueText.text = skillDurationTimeValueMSecondsValue.Minutes.ToString();
            }
            afterQuestSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < skillDurationTimeValueMSecondsValue.Minutes);
            afterQuestSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < skillDurationTimeValueMSecondsValue.Minutes);
            afterQuestSkillDurationTimeSecondsValueText.text = skillDurationTimeValueMSecondsValue.Seconds.ToString();
           
            // Unlike the weapon setter, this setter does not write the range text.
            afterQuestSkillDetailValueText.text = afterQuestSkillDetailValueString;

            // The weapon view is turned off and the art view is shown.
            afterQuestSkillView.SetActive(false);
            artSkillView.SetActive(true);

        }
        #endregion Public method.
    }
}

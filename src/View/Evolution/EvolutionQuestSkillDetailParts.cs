/*
 * Fills one quest skill detail view in either a weapon layout or an art layout. The name and
 * detail texts are shared, and each method shows its own sub-view and hides the other. The art
 * method splits lead and duration seconds into minutes and seconds, and shows the minute texts
 * only when the minute component is above 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionQuestSkillDetailParts : MonoBehaviour
    {
        [SerializeField]
        [Header("モノガタリスキル（共通）")]
        private Text questSkillNameValueText;

        [SerializeField] private Text questSkillDetailValueText;

        [SerializeField]
        [Header("合成前モノガタリスキル（武器）")]
        private GameObject questSkillView;

        [SerializeField] private Text questSkillSpValueText;
        [SerializeField] private Text questSkillAttackRangeValueText;
        
        [Header("モノガタリスキル（ナイトメア）")]
        [SerializeField] private GameObject artSkillView;

        [SerializeField] private Text questSkillLeadTimeMinutesHeadingText;
        [SerializeField] private Text questSkillLeadTimeMinutesValueText;
        [SerializeField]
        private Text questSkillLeadTimeSecondsValueText;

        [SerializeField] private Text artQuestSkillSpValueText;
        
        [SerializeField] private Text questSkillDurationTimeMinutesHeadingText;
        [SerializeField] private Text questSkillDurationTimeMinutesValueText;
        [SerializeField]
        private Text questSkillDurationTimeSecondsValueText;

        /// <summary>
        /// Writes name, SP, attack range and detail, then shows questSkillView and hides
        /// artSkillView.
        /// </summary>
        public void SetWeaponEvolutionQuestSkillView(
            string questSkillNameValueString,
            int questSkillSpValueNum,
            string questSkillAttackRangeValueString,
            string questSkillDetailValueString)
        {
            questSkillNameValueText.text = questSkillNameValueString;
            questSkillSpValueText.text = questSkillSpValueNum.ToString();
            questSkillAttackRangeValueText.text = questSkillAttackRangeValueString;
            questSkillDetailValueText.text = questSkillDetailValueString;
            questSkillView.SetActive(true);
            artSkillView.SetActive(false);
        }

        /// <summary>
        /// Lead and duration times are integer seconds.
        /// </summary>
        public void SetArtEvolutionQuestSkillView(
            string questSkillNameValueString,
            int questSkillSpValueNum,
            int questSkillLeadTimeValueNum,
            int questSkillDurationTimeValueNum,
            string questSkillDetailValueString)
        {
            questSkillNameValueText.text = questSkillNameValueString;
            artQuestSkillSpValueText.text = questSkillSpValueNum.ToString();
            // A negative lead time logs an error with this component as context and returns. Name
            // and SP are already written, but the times, the detail text and the view toggles keep
            // their previous state.
            if (questSkillLeadTimeValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }
            // For example, 90 seconds gives minutes 1 and seconds 30. 30 seconds hides the minute
            // heading and value and shows "30".
            var leadTimeSpan = TimeSpan.FromSeconds(questSkillLeadTimeValueNum);
            if (0 < leadTimeSpan.Minutes)
            {
                // For 0 minutes this text is not rewritten and keeps any earlier value, but it is
                // hidden right after.
                questSkillLeadTimeMinutesValueText.text = leadTimeSpan.Minutes.ToString();
            }
            questSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < leadTimeSpan.Minutes);
            questSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < leadTimeSpan.Minutes);
            questSkillLeadTimeSecondsValueText.text = leadTimeSpan.Seconds.ToString();

            var durationTimeSpan = TimeSpan.FromSeconds(questSkillDurationTimeValueNum);
            if (0 < durationTimeSpan.Minutes)
            {
                questSkillDurationTimeMinutesValueText.text = durationTimeSpan.Minutes.ToString();
            }
            questSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            questSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            questSkillDurationTimeSecondsValueText.text = durationTimeSpan.Seconds.ToString();

            // The detail text is written after the time checks, so the early return above leaves
            // it unchanged.
            questSkillDetailValueText.text = questSkillDetailValueString;
            questSkillView.SetActive(false);
            artSkillView.SetActive(true);
        }
    }
}

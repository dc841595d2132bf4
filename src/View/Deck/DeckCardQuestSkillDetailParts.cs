/*
 * Fills the quest skill section of a deck-list card detail in one of two layouts, each chosen by
 * calling its public method. The weapon method shows the weapon SP component, hides the art SP
 * component and the art Text group, and passes each value to its own view component's setter. The
 * art method does the reverse toggling, writes its values straight into Text fields, and splits
 * each time value in seconds into a minutes part, shown only when nonzero, and a seconds part. The
 * class keeps no state of its own beyond these references, so whichever method ran last decides
 * what is visible.
 */
using System;
using Alice.View.Card;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace Alice.View.Deck
{
    /// <summary>
    /// デッキ一覧カード詳細のモノガタリスキル情報のパーツ
    /// </summary>
    public class DeckCardQuestSkillDetailParts : MonoBehaviour
    {
        
        /// <summary>
        /// These components are filled through their own setter methods by the weapon layout; the
        /// plain Text fields under the second header are written directly by the art layout.
        /// </summary>
        [SerializeField] [Header("モノガタリスキル")]
        private QuestSkillNameValue questSkillNameValue;

        [SerializeField] 
        private QuestSkillSpValue weaponQuestSkillSpValue;

        [SerializeField] 
        private QuestSkillSpValue artQuestSkillSpValue;

        [SerializeField] 
        private QuestSkillAttackRangeValue questSkillAttackRangeValue;

        [SerializeField] 
        private QuestSkillLevelValue questSkillLevelValue;

        [SerializeField] 
        private QuestSkillMaxLevelValue questSkillMaxLevelValue;

        [SerializeField] 
        private QuestSkillDetailValue questSkillDetailValue;
        
        /// <summary>
        /// Container of the art layout's Text fields, hidden by the weapon setter and shown by the
        /// art setter.
        /// </summary>
        [SerializeField] [Header("モノガタリスキル")]
        private GameObject questSkillParts;

        [SerializeField] 
        private Text questSkillNameValueText;

        [SerializeField] 
        private Text questSkillSpValueText;

        [SerializeField] 
        private Text questSkillLeadTimeMinutesValueText;
        
        [SerializeField] 
        private Text questSkillLeadTimeMinutesHeadingText;

        [SerializeField] 
        private Text questSkillLeadTimeSecondsValueText;

        [SerializeField] 
        private Text questSkillDurationTimeMinutesValueText;
        
        [SerializeField] 
        private Text questSkillDurationTimeMinutesHeadingText;

        [SerializeField] 
        private Text questSkillDurationTimeSecondsValueText;

        [SerializeField] 
        private Text questSkillDetailValueText;



        /// <summary>
        /// モノガタリスキルのビューセット（武器版）
        /// </summary>
        public void SetWeaponDeckCardQuestSkillView(string skillNameValueString,
                                                    int skillSpValueNum,
                                                    string skillAttackRangeValueString,
                                                    int skillLevelValueNum,
                                                    int skillMaxLevelValueNum,
                                                    string skillDetailValueString)
        {
            // Visibility is set before the values, so the weapon SP component is active and the
            // art group hidden whatever an earlier art call left behind.
            weaponQuestSkillSpValue.gameObject.SetActive(true);
            artQuestSkillSpValue.gameObject.SetActive(false);
            questSkillParts.gameObject.SetActive(false);

            // Each value is handed on unchanged; the components' own setters decide how it is
            // formatted, and this method adds no checks.
            questSkillNameValue.SetQuestSkillNameValueView(skillNameValueString);
            weaponQuestSkillSpValue.SetQuestSkillSpValueView(skillSpValueNum);
            questSkillAttackRangeValue.SetQuestSkillAttackRangeValueView(skillAttackRangeValueString);
            questSkillLevelValue.SetQuestSkillLevelValueView(skillLevelValueNum);
            questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(skillMaxLevelValueNum);
            questSkillDetailValue.SetQuestSkillDetailValueView(skillDetailValueString);
        }

        /// <summary>
        /// モノガタリスキルのビューセット（アート版）
        /// </summary>
        public void SetArtDeckCardQuestSkillView(string skillNameValueString,
                                                 int skillSpValueNum,
                                                 int skillLeadTimeValueNum,
                                                 int skillDurationTimeValueNum,
                                                 string skillDetailValueString)
        {
            // Shows the art-version Text group, which the weapon setter may have hidden.
            questSkillParts.gameObject.SetActive(true);
            weaponQuestSkillSpValue.gameObject.SetActive(false);
            artQuestSkillSpValue.gameObject.SetActive(true);
            // Unlike the weapon layout, values are written with no validation, so null text or a
            // zero SP is displayed as given.
            questSkillNameValueText.text = skillNameValueString;
            questSkillSpValueText.text   = skillSpValueNum.ToString();
                                
            // Converts seconds to a TimeSpan; Minutes and Seconds are components in 0 to 59, so
            // 125 gives 2 and 5, and the hours component is not displayed, so 3725 also shows 2
            // and 5.
            var leadTime = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            // The minutes text is written only when nonzero; when it is zero, the lines below hide
            // it, so stale text from an earlier call stays out of sight.
            if (0 < leadTime.Minutes)
            {
                questSkillLeadTimeMinutesValueText.text      = leadTime.Minutes.ToString();
            }
            questSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < leadTime.Minutes);
            questSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < leadTime.Minutes);
            // Seconds are always shown, so 45 seconds shows only "45" with the minutes label and
            // value hidden.
            questSkillLeadTimeSecondsValueText.text = leadTime.Seconds.ToString();

            // Same split as the lead time: 90 seconds shows minutes "1" and seconds "30", 30
            // seconds shows only "30".
            var durationTime = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            if (0 < durationTime.Minutes)
            {
                questSkillDurationTimeMinutesValueText.text      = durationTime.Minutes.ToString();
            }
            questSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < durationTime.Minutes);
            questSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < durationTime.Minutes);
            questSkillDurationTimeSecondsValueText.text     = durationTime.Seconds.ToString();
            questSkillDetailValueText.text                  = skillDetailValueString;
        }
    }
}

/*
 * Writes the schedule period texts of the guild event top screen. SetScheduleForEntry fills the
 * entry, preliminary and final rows. SetScheduleForPreliminaryBattle fills only the last two and
 * leaves the entry text as it was.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    public class GvgEventScheduleView : MonoBehaviour
    {
        [SerializeField]
        Text entryBattleValueText;

        [SerializeField]
        Text preliminaryBattleValueText;

        [SerializeField]
        Text finalBattleValueText;

        /// <summary>
        /// Prints each period as "start〜end" with zh-TW day names.
        /// </summary>
        public void SetScheduleForEntry(DateTime entryStartDate, DateTime entryEndDate, DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate)
        {
            // Passing false for useUserOverride makes formatting use the culture's default
            // settings rather than any user overrides on the device, so day names and separators
            // stay fixed.
            var culture = new System.Globalization.CultureInfo("zh-TW", false);

            entryBattleValueText.text = entryStartDate.ToString("M/d(ddd) HH:mm〜", culture) + entryEndDate.ToString("M/d(ddd) HH:mm", culture);
            preliminaryBattleValueText.text = preliminaryBattleStartDate.ToString("M/d(ddd) HH:mm〜", culture) + preliminaryBattleEndDate.ToString("M/d(ddd) HH:mm", culture);
            // The final row shows the start date but only the end time, moved one second later, so
            // an end of 21:59:59 prints as 22:00. The entry and preliminary ends are printed
            // unchanged, so 23:59:59 shows as 23:59.
            finalBattleValueText.text = ultimateBattleStartDate.ToString("M/d(ddd) HH:mm〜", culture) + ultimateBattleEndDate.AddSeconds(1).ToString("HH:mm", culture);
        }

        public void SetScheduleForPreliminaryBattle(DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate)
        {
            var culture = new System.Globalization.CultureInfo("zh-TW", false);

            // Same format as in SetScheduleForEntry; the final end again gains one second and
            // shows only its time.
            preliminaryBattleValueText.text = preliminaryBattleStartDate.ToString("M/d(ddd) HH:mm〜", culture) + preliminaryBattleEndDate.ToString("M/d(ddd) HH:mm", culture);
            finalBattleValueText.text = ultimateBattleStartDate.ToString("M/d(ddd) HH:mm〜", culture) + ultimateBattleEndDate.AddSeconds(1).ToString("HH:mm", culture);
        }
    }
}

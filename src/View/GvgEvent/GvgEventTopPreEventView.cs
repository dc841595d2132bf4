/*
 * Lays out the entry-period section of the event top screen in one of three ways: guild not open,
 * guild not entered, or guild taking part. Every variant writes the full schedule through
 * GvgEventScheduleView.SetScheduleForEntry. The first two then activate either the expired notice
 * or their own placeholder. The taking-part variant shows the header and hands the state, entry
 * status, authority and timetable to GvgEventTimeView, which handles the expired state itself.
 */
using System;
using UnityEngine;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
    public class GvgEventTopPreEventView : MonoBehaviour
    {
        [SerializeField]
        GameObject gvgEventTopHeaderParts;

        [SerializeField]
        GvgEventScheduleView gvgEventScheduleView;

        [SerializeField]
        GvgEventTimeView gvgEventScheduleTimeParts;

        [SerializeField]
        GameObject gvgEventScheduleTimePartsGuildNotJoin;

        [SerializeField]
        GameObject gvgEventScheduleTimePartsGuildNotOpen;

        [SerializeField]
        GameObject gvgEventJoinExpiredParts;

        /// <summary>
        /// エントリー期間 ギルド未開設
        /// </summary>
        public void SetUIForEntryGuildNotOpen(GvgEventStateType stateType, DateTime entryStartDate, DateTime entryEndDate, DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate)
        {
            gvgEventScheduleView.SetScheduleForEntry(entryStartDate, entryEndDate, preliminaryBattleStartDate, preliminaryBattleEndDate, ultimateBattleStartDate, ultimateBattleEndDate);

            // An expired entry state shows the shared expired notice in place of the
            // guild-not-open placeholder; neither branch deactivates the other object.
            if (stateType == GvgEventStateType.EntryExpired)
            {
                gvgEventJoinExpiredParts.SetActive(true);
            }
            else
            {
                gvgEventScheduleTimePartsGuildNotOpen.SetActive(true);
            }
        }

        /// <summary>
        /// エントリー期間 未エントリー
        /// </summary>
        public void SetUIForEntryGuildNotJoin(GvgEventStateType stateType, DateTime entryStartDate, DateTime entryEndDate, DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate)
        {
            gvgEventScheduleView.SetScheduleForEntry(entryStartDate, entryEndDate, preliminaryBattleStartDate, preliminaryBattleEndDate, ultimateBattleStartDate, ultimateBattleEndDate);

            // Same choice as above, with the not-joined placeholder as the non-expired case.
            if (stateType == GvgEventStateType.EntryExpired)
            {
                gvgEventJoinExpiredParts.SetActive(true);
            }
            else
            {
                gvgEventScheduleTimePartsGuildNotJoin.SetActive(true);
            }
        }

        /// <summary>
        /// エントリー期間 ギルド参加表明
        /// </summary>
        public void SetUIForEntryGuild(GvgEventStateType stateType, GvgEventEntryStatus entryStatus, bool haveAuthority, Data.Gvg.GvgTimetable gvgTimetable, DateTime entryStartDate, DateTime entryEndDate, DateTime preliminaryBattleStartDate, DateTime preliminaryBattleEndDate, DateTime ultimateBattleStartDate, DateTime ultimateBattleEndDate)
        {
            gvgEventTopHeaderParts.SetActive(true);

            gvgEventScheduleView.SetScheduleForEntry(entryStartDate, entryEndDate, preliminaryBattleStartDate, preliminaryBattleEndDate, ultimateBattleStartDate, ultimateBattleEndDate);

            // The time panel is activated before SetUI fills it. When the state is EntryExpired,
            // SetUI itself shows the expired image and hides both buttons, so the shared expired
            // notice is not used here.
            gvgEventScheduleTimeParts.gameObject.SetActive(true);
            gvgEventScheduleTimeParts.SetUI(stateType, entryStatus, haveAuthority, gvgTimetable);
        }
    }
}

/*
 * Fills the entry-period time slot panel: the battle time range, the guild's entry status text,
 * and which of the entry and non-entry buttons is visible. An expired entry state overrides the
 * button choice by showing the expired image and hiding both buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.GvgEvent;
using Alice.Data.Gvg;

namespace Alice.View.GvgEvent
{
    public class GvgEventTimeView : MonoBehaviour
    {
        [SerializeField]
        GameObject gvgEventEntryExpiredImage;

        [SerializeField]
        GameObject entryButton;

        [SerializeField]
        GameObject entryNotButton;

        [SerializeField]
        Text gvgTimeTypeText;

        [SerializeField]
        Text entryStatusText;

        int entryStatus;

        bool isGuildMaster;

        int gvgEventType;

        public void SetUI(GvgEventStateType stateType, GvgEventEntryStatus entryStatus, bool haveAuthority, GvgTimetable gvgTimetable)
        {
            // The end time gains one second before formatting, so a slot from 20:00:00 to 20:59:59
            // reads 20:00@21:00 in a culture whose short time is hours and minutes.
            // ToShortTimeString follows the current culture.
            gvgTimeTypeText.text = gvgTimetable.battleStartTime.ToShortTimeString() + "@" + gvgTimetable.battleEndTime.AddSeconds(1).ToShortTimeString();

            // Only the two statuses handled here set the status text; any other status leaves the
            // text and the expired image as they were.
            if (entryStatus == GvgEventEntryStatus.NotEntry)
            {
                this.entryStatusText.text = "不參加";
                this.entryStatusText.gameObject.SetActive(true);
                gvgEventEntryExpiredImage.SetActive(false);
            }
            else if (entryStatus == GvgEventEntryStatus.Entried)
            {
                this.entryStatusText.text = "參加";
                this.entryStatusText.gameObject.SetActive(true);
                gvgEventEntryExpiredImage.SetActive(false);
            }

            // エントリー期間が終了している場合はボタンを表示させないため処理を終了
            if (stateType == GvgEventStateType.EntryExpired)
            {
                // This runs after the status block, so the expired image is shown even when a
                // status branch above has just hidden it.
                gvgEventEntryExpiredImage.SetActive(true);
                entryButton.SetActive(false);
                entryNotButton.SetActive(false);

                return;
            }

            // 権限のあるユーザはボタンを表示させ、権限のないユーザはボタンを表示させない
            entryButton.SetActive(haveAuthority);
            // Outside the expired state exactly one of the two buttons is visible: entryButton for
            // users with authority, entryNotButton for the rest.
            entryNotButton.SetActive(!haveAuthority);
        }
    }
}

/*
 * Shows a rear-guard colosseum value in a single label: either the start times of up to two
 * timetables or a yes/no answer. Both public setters write the same Text, so whichever runs last
 * decides what is shown.
 */
using Alice.Data.Gvg;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class RearguardGvgTime : MonoBehaviour
    {
        /// <summary>
        /// 後列GVG時間値テキスト
        /// </summary>
        [SerializeField]
        private Text rearguardGvgTimeValueText;

        /// <summary>
        /// 後列GVGの時間セット
        /// </summary>
        public void SetRearguardGvgTimeView(GvgTimetable gvgFirstTimetable, GvgTimetable gvgSecondTimetable)
        {
            // A timetable counts only when its battleTerm is above 0. When both count the text is
            // like "20:00/21:00", when one counts it is that start time alone, and when neither
            // counts the label is left unchanged.
            if (gvgFirstTimetable.battleTerm > 0 && gvgSecondTimetable.battleTerm > 0)
            {
                rearguardGvgTimeValueText.text = GetTextWhenFirstTimeAndSecondTime(gvgFirstTimetable, gvgSecondTimetable);
            }
            else if (gvgFirstTimetable.battleTerm > 0)
            {
                rearguardGvgTimeValueText.text = GetTextWhenFirstTimeOnly(gvgFirstTimetable);
            }
            else if (gvgSecondTimetable.battleTerm > 0)
            {
                // The single-time formatter is reused for the second timetable when only it
                // counts.
                rearguardGvgTimeValueText.text = GetTextWhenFirstTimeOnly(gvgSecondTimetable);
            }
        }

        private string GetTextWhenFirstTimeOnly(GvgTimetable gvgFirstTimetable)
        {
            return string.Format(
                "{0}",
                gvgFirstTimetable.battleStartTime.ToShortTimeString());
        }

        private string GetTextWhenFirstTimeAndSecondTime(GvgTimetable gvgFirstTimetable, GvgTimetable gvgSecondTimetable)
        {
            return string.Format(
                "{0}/{1}",
                gvgFirstTimetable.battleStartTime.ToShortTimeString(),
                gvgSecondTimetable.battleStartTime.ToShortTimeString());
        }

        /// <summary>
        /// 後列専ブギルドの要望有無セット
        /// </summary>
        public void SetRearguardHopeView(bool isRearguardHope)
        {
            // True shows "是", false shows "否".
            var yesNoText = isRearguardHope ? "是" : "否";

            rearguardGvgTimeValueText.text = yesNoText;
        }
    }
}

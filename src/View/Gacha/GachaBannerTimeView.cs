/*
 * Writes a gacha's start and end times into one label, using the period template and a
 * date-plus-time format built from DateUtil.
 */
using RenvaNix.Core.Common;
using RenvaNix.Util;
using Alice.Model.Gacha;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャ期間時表示
    /// </summary>
    public class GachaBannerTimeView : MonoBehaviour
    {
        /// <summary>
        /// Joins DateUtil's date and time formats with a space, so both the day and the clock time
        /// appear for each end of the period.
        /// </summary>
        private string timeFormat = DateUtil.DateFormat + " " + DateUtil.TimeFormat;

        private const string gachaPeriodStr = "舉行日期：{0} ~ {1} 為止";

        [SerializeField]
        private Text timeText;

        public void SetUI(GachaMstModel gachaMstModel)
        {
			string startTimeText;
            string endTimeText;
            DateTime st = gachaMstModel.gachaMstRecord.startTime;
			startTimeText = st.ToString(timeFormat);
            endTimeText = gachaMstModel.gachaMstRecord.endTime.ToString(timeFormat);
           	// The first placeholder gets the start time and the second the end time.
           	timeText.text = string.Format(gachaPeriodStr, startTimeText,endTimeText);
        }
    }
}

/*
 * Shows the rate period as "期間：start ~ end". Each end is written as date, day of the week in
 * parentheses and time, using the DateUtil formats.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.Gacha;
using RenvaNix.Util;
using System;

namespace Alice.View.Gacha
{
    public class GachaRateDateView : MonoBehaviour
    {
        const string fullFormat = "{0}({1}) {2}";
        const string gachaRatePeriodStr = "期間：{0} ~ {1}";

        [SerializeField]
        Text dateText = null;

        public void SetUI(GachaRateDetailDataRecord gachaRateDetailDataRecord)
        {
            dateText.text = string.Format(gachaRatePeriodStr, GetDate(gachaRateDetailDataRecord.startTime), GetDate(gachaRateDetailDataRecord.endTime));
        }

        string GetDate(DateTime dateTime)
        {
            // Builds "date(day) time" from the DateUtil date format, the Japanese day name and the
            // time format.
            return string.Format(fullFormat, dateTime.ToString(DateUtil.DateFormat), DateUtil.GetJapaneseLanguageDay(dateTime), dateTime.ToString(DateUtil.TimeFormat));
        }
    }
}

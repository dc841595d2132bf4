/*
 * Header row for a mission list. For the daily tab, SetUI writes a fixed title and refresh text.
 * For the event tab, it writes the title model's title and its end time. Any other tab type only
 * logs a warning. The title model is optional and is read only on the event tab.
 */
using Alice.Config;
using Alice.Model.Mission;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;
using Object = UnityEngine.Object;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションHeader View
    /// </summary>
    public class MissionItemHeaderView : MonoBehaviour
    {
        private const string dailyMissionTitleStr       = "每日任務";
        private const string dailyMissionDatePrefixStr  = "毎日 0:00";
        private const string dailyMissionDateSuffixStr  = " 更新";

        private const string eventMissionDateSuffixStr  = " 為止";

        /// <summary>
        /// Joins DateUtil's date and time formats with a space, and is used to format event end
        /// times.
        /// </summary>
        private string eventDateformat                  = DateUtil.DateFormat + " " + DateUtil.TimeFormat;

        [SerializeField]
        private Text missionTitleText = null;

        [SerializeField]
        private Text missionDateText = null;

        public void SetUI(MissionTabManagerView.MissionTabType tab,MissionTitleMstModel missionTitleMstModel = null)
        {
            switch (tab)
            {
                case MissionTabManagerView.MissionTabType.MissionDaily:
                    missionTitleText.text = dailyMissionTitleStr;
                    // Only the prefix goes through ViewDefine.ColorText, and the suffix is
                    // appended after it without that wrapping.
                    missionDateText.text = ViewDefine.ColorText(dailyMissionDatePrefixStr, "B42F00")+ dailyMissionDateSuffixStr;
                    break;
                case MissionTabManagerView.MissionTabType.MissionEvent:
                    missionTitleText.text = missionTitleMstModel.missionTitleMstRecord.title;
                    // An end time that DateUtil treats as infinite hides the date text instead of
                    // showing a date.
                    if (DateUtil.IsInfinite(missionTitleMstModel.missionTitleMstRecord.endTime))
                    {
                        missionDateText.gameObject.SetActive(false);
                    }
                    else
                    {
                        var endTime = missionTitleMstModel.missionTitleMstRecord.endTime.ToString(eventDateformat);
                        missionDateText.text = ViewDefine.ColorText(endTime, "B42F00") + eventMissionDateSuffixStr;
                    }
                    break;
                default:
                    Debug.LogWarning(tab.ToString() + "：このタブはヘッダーはございません。");
                    break;
            }
        }
    }
}

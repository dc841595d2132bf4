/*
 * Fills the header that shows when the next GvG preliminary battle starts. If there is no next
 * schedule, or the preliminary end date has passed, the date parts are hidden and the
 * 'preliminaries over' image is shown instead. Otherwise the given schedule's start time is
 * written into the date text.
 */
using System;
using System.Globalization;
using Alice.Model.GvgEvent;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvg予選の構成表ヘッダーの表示処理
    /// </summary>
    public class GvgEventNextPreBattleDateView : MonoBehaviour
    {
        #region inspectot

        /// <summary>
        /// 次の対戦日時
        /// </summary>
        [SerializeField] private Text nextPreBattleDateText;

        /// <summary>
        /// 予選終了画像
        /// 次回開催予定の対戦が無い時に表示する
        /// </summary>
        [SerializeField] private Image preBattleOverImage;

        /// <summary>
        /// 次回開催日付パーツ
        /// </summary>
        [SerializeField]
        private GameObject nextCountDateParts;

        #endregion

        #region private field

        /// <summary>
        /// 日付表示に使用する文字列
        /// </summary>
        private static string nextPreBattleDateStringFormat = "{0} ({1}) {2}~";

        #endregion

        public void SetUI(GvgEventSelectionScheduleModel nextSelectionScheduleModel, DateTime preliminaryBattleEndDate)
        {
            // Either condition alone is enough to take this branch, and the date text is not
            // written in it.
            if (nextSelectionScheduleModel == null ||
                RenvaNix.Util.DateUtil.IsPastDate(preliminaryBattleEndDate))
            {
                nextCountDateParts.SetActive(false);
                preBattleOverImage.gameObject.SetActive(true);
                return;
            }
            nextCountDateParts.SetActive(true);
            // The Japanese culture makes "ddd" produce the Japanese short weekday name. The
            // pattern gives month and day without leading zeros, the weekday in parentheses, then
            // a 24-hour time.
            var jpCulture = new CultureInfo("ja-JP", false);
            nextPreBattleDateText.text = nextSelectionScheduleModel.BattleStartTime.ToString("M/d(ddd)   HH:mm",
                jpCulture);
        }
    }
}

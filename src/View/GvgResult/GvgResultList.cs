/*
 * Fills one schedule row in the battle result list. GvgResultListView writes a match-number and
 * time-range label, shows either the front or the back position icon, and sets the enemy guild
 * name, all from fixed literals.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgResultList : MonoBehaviour
    {
        [SerializeField] private GameObject gvgScheduleEndIcon        = null;
        [SerializeField] private Text gvgScheduleTimeValueText        = null;
        [SerializeField] private GameObject gvgScheduleFrontPositionIcon = null;
        [SerializeField] private GameObject gvgScheduleBackPositionIcon  = null;
        [SerializeField] private Text gvgEnemyGuildNameValueText      = null;

        public void GvgResultListView()
        {
            SetGvgScheduleTimeValueText(1, new DateTime(2008, 04, 10, 06, 30, 00), new DateTime(2008, 04, 10, 07, 30, 00));
            SetGvgSchedulePositionIconView(true);
            SetGvgEnemyGuildNameValueText("顯示敵方公會名稱");
        }

        /// <summary>
        /// スケジュール回数と対戦時間のテキスト反映
        /// </summary>
        private void SetGvgScheduleTimeValueText(int gvgBattleCountNum, DateTime gvgStartTime, DateTime gvgEndTime)
        {
            // "t" is the culture's short-time pattern, so the same time may read "06:30" or "6:30
            // AM" depending on the current culture.
            gvgScheduleTimeValueText.text = "第" + gvgBattleCountNum.ToString() + "場比賽 " + gvgStartTime.ToString("t") + "〜" + gvgEndTime.ToString("t");
        }

        /// <summary>
        /// trueは前側、falseは後側のアイコンを表示。
        /// </summary>
        private void SetGvgSchedulePositionIconView(bool isFrontPosition)
        {
            // Exactly one of the two icons ends up active.
            gvgScheduleFrontPositionIcon.SetActive(isFrontPosition);
            gvgScheduleBackPositionIcon.SetActive(!isFrontPosition);
        }

        ///<summary>
        ///敵対ギルド名の反映
        ///<param gvgEnemyGuildNameValueString>敵対ギルド名テキスト</param>
        ///</summary>
        private void SetGvgEnemyGuildNameValueText(string gvgEnemyGuildNameValueString)
        {
            // Null or empty input logs an error and keeps the previous name text.
            if (string.IsNullOrEmpty(gvgEnemyGuildNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            gvgEnemyGuildNameValueText.text = gvgEnemyGuildNameValueString.ToString();
        }

    }

}

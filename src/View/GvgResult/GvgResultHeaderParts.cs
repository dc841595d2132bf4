/*
 * Fills the battle result header with one of three outcome panels, a title line, both guild names
 * and both point totals. Each of the three public entry points passes a fixed outcome code, the
 * same fixed date and match number, and fixed names and scores to the same three private setters.
 * Only the outcome code and the order of the two scores differ between them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgResultHeaderParts : MonoBehaviour
    {
        [SerializeField] private GameObject gvgResultWinParts         = null;
        [SerializeField] private GameObject gvgResultLoseParts        = null;
        [SerializeField] private GameObject gvgResultDrawParts        = null;
        [SerializeField] private Text       gvgResultTitleValueText   = null;
        [SerializeField] private Text       selfGuildNameValueText    = null;
        [SerializeField] private Text       enemyGuildNameValueText   = null;
        [SerializeField] private Text       selfTotalGuildPointValueText  = null;
        [SerializeField] private Text       enemyTotalGuildPointValueText = null;

        ///<summary>
        ///ヘッダの勝利ビューを反映
        ///</summary>
        public void SetGvgResultWinView()
        {
            // The code picks which of the three outcome panels is shown.
            SetGvgResultTypeView(0); //0:win, 1:lose, 2:draw
            SetGvgScheduleTimeValueText(1, new DateTime(2008, 04, 10, 07, 30, 00));
            SetGvgResultView(
            "我方公會名稱",
             "敵方公會名稱",
             88888,
             77777
             );
        }

        ///<summary>
        ///ヘッダの敗北ビューを反映
        ///</summary>
        public void SetGvgResultLoseView()
        {
            SetGvgResultTypeView(1); //0:win, 1:lose, 2:draw
            SetGvgScheduleTimeValueText(1, new DateTime(2008, 04, 10, 07, 30, 00));
            SetGvgResultView(
            "我方公會名稱",
             "敵方公會名稱",
             77777,
             88888
             );
        }

        ///<summary>
        ///ヘッダの引き分けビューを反映
        ///</summary>
        public void SetGvgResultDrawView()
        {
            SetGvgResultTypeView(2); //0:win, 1:lose, 2:draw
            SetGvgScheduleTimeValueText(1, new DateTime(2008, 04, 10, 07, 30, 00));
            SetGvgResultView(
            "我方公會名稱",
             "敵方公會名稱",
             77777,
             77777
             );
        }

        /// <summary>
        /// GVGの対戦日とスケジュール回数のテキスト反映
        /// </summary>
        private void SetGvgScheduleTimeValueText(int gvgBattleCountNum, DateTime gvgStartTime)
        {
            // In a custom format string "/" is the culture's date separator, so the separators in
            // the title may differ from "/" under some cultures. The match number is appended
            // after the date, so a count of 3 yields "第3場比賽".
            gvgResultTitleValueText.text = gvgStartTime.ToString("yyyy/MM/dd") + " 第" + gvgBattleCountNum.ToString() + "場比賽 結果";
        }

        /// <summary>
        /// GVG勝敗(結果)によるヘッダ部分の表示反映
        /// </summary>
        private void SetGvgResultTypeView(int gvgResultTypeNum)
        {
            // A code outside 0–2 hides all three panels.
            gvgResultWinParts.SetActive(gvgResultTypeNum == 0);
            gvgResultLoseParts.SetActive(gvgResultTypeNum == 1);
            gvgResultDrawParts.SetActive(gvgResultTypeNum == 2);
        }

        /// <summary>
        /// ギルド名称、ポイント獲得値の反映処理
        /// </summary>
        /// <param name="selfGuildNameValueString">我方ギルド名称</param>
        /// <param name="enemyGuildNameValueString">敵対ギルド名称</param>
        /// <param name="selfTotalGuildPointValueNum">我方ギルドの合計値</param>
        /// <param name="enemyTotalGuildPointValueNum">敵対ギルドの合計値</param>
        private void SetGvgResultView(string selfGuildNameValueString, string enemyGuildNameValueString, int selfTotalGuildPointValueNum, int enemyTotalGuildPointValueNum)
        {
            // Zero points pass, since only negatives are rejected. Any failed check logs an error
            // and leaves all four texts unchanged.
            if (string.IsNullOrEmpty(selfGuildNameValueString) ||
                string.IsNullOrEmpty(enemyGuildNameValueString) ||
                selfTotalGuildPointValueNum < 0 ||
                enemyTotalGuildPointValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            selfGuildNameValueText.text = selfGuildNameValueString;
            enemyGuildNameValueText.text = enemyGuildNameValueString;
            // Plain ToString, so 88888 shows with no digit grouping.
            selfTotalGuildPointValueText.text = selfTotalGuildPointValueNum.ToString();
            enemyTotalGuildPointValueText.text = enemyTotalGuildPointValueNum.ToString();
        }
    }

}

/*
 * Shows a gvg skill's effect duration, given in seconds, as a minute part and a second part. The
 * minute value and its heading are hidden when the minute part is zero. Negative input is logged
 * and ignored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルスキルの効果時間の表示のバリュー
    /// </summary>
    public class GvgSkillDurationTimeValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesHeadingText;
        
        // テキスト
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesValueText;
        
        // テキスト
        [SerializeField]
        private Text gvgSkillDurationTimeSecondsValueText;

        /// <summary>
        /// Gvgスキルスキルの効果時間のテキスト表示
        /// </summary>
        /// <param name="gvgSkillDurationTimeValueNum"></param>
        public void SetGvgSkillDurationTimeValueView(int gvgSkillDurationTimeValueNum)
        {
            if (gvgSkillDurationTimeValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // Uses the 0–59 Minutes and Seconds components: 150 shows "2" minutes and "30"
            // seconds, while 40 shows only "40" with the minute pair hidden.
            var timeSpan = TimeSpan.FromSeconds(gvgSkillDurationTimeValueNum);
            // A zero minute part leaves the earlier minute text in place but hidden.
            if(timeSpan.Minutes > 0)gvgSkillDurationTimeMinutesValueText.text= timeSpan.Minutes.ToString();
            gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillDurationTimeSecondsValueText.text= timeSpan.Seconds.ToString();

        }
    }
}

/*
 * Shows a gvg skill's lead time, given in seconds, as minutes and seconds, with the minute value
 * and heading visible only when the minute part is above zero. Negative input logs an error and
 * changes nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルの前提時間の表示のバリュー
    /// </summary>
    public class GvgSkillLeadTimeValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesHeadingText;
        
        // テキスト
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesValueText;
        
        // テキスト
        [SerializeField]
        private Text gvgSkillLeadTimeSecondsValueText;

        /// <summary>
        /// Gvgスキルの前提時間のテキスト表示
        /// </summary>
        /// <param name="gvgSkillLeadTimeValueNum"></param>
        public void SetGvgSkillLeadTimeValueView(int gvgSkillLeadTimeValueNum)
        {
            if (gvgSkillLeadTimeValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // The span's Minutes and Seconds are components below 60: 75 gives "1" and "15", while
            // 3600 gives 0 and 0 and hides the minute pair.
            var timeSpan = TimeSpan.FromSeconds(gvgSkillLeadTimeValueNum);
            // With a zero minute part the previous minute text is not overwritten, only hidden.
            if(timeSpan.Minutes > 0)gvgSkillLeadTimeMinutesValueText.text= timeSpan.Minutes.ToString();
            gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillLeadTimeSecondsValueText.text= timeSpan.Seconds.ToString();
        }
    }
}

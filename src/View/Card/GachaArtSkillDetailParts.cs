/*
 * Fills the skill detail panel reached from the gacha screen, which holds one block of texts for a
 * quest skill and a parallel block for a colosseum (gvg) skill. Each setter writes the name, the
 * grouped SP and the detail text directly. It also splits two second counts, a lead time and a
 * duration, into minute and second parts through TimeSpan. The minute value and its heading are
 * shown only when the minute part is above zero, so short times read as seconds alone. Unlike the
 * standalone value components, neither setter checks for negative or empty input.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// ガチャ詳細画面からきた時の画面に表示するスキル詳細の情報
    /// </summary>
    public class GachaArtSkillDetailParts : MonoBehaviour
    {
        #region クエスト

        // モノガタリスキル名
        [SerializeField]
        [Header("モノガタリスキル")]
        private Text questSkillNameValueText;
        
        // モノガタリSP
        [SerializeField]
        private Text questSkillSpValueText;

        // モノガタリ前提時間（分）
        [SerializeField]
        private Text questSkillLeadTimeMinutesValueText;

        // モノガタリ前提時間（分）
        [SerializeField]
        private Text questSkillLeadTimeMinutesHeadingText;

        // モノガタリ前提時間（秒）
        [SerializeField]
        private Text questSkillLeadTimeSecondsValueText;
        
        // モノガタリ効果時間（分）
        [SerializeField]
        private Text questSkillDurationTimeMinutesValueText;

        // モノガタリ効果時間（分）
        [SerializeField]
        private Text questSkillDurationTimeMinutesHeadingText;

        // モノガタリ効果時間（秒）
        [SerializeField]
        private Text questSkillDurationTimeSecondsValueText;
        
        // モノガタリ詳細
        [SerializeField]
        private Text questSkillDetailValueText;

        #endregion

        #region gvg

        // コロシアムスキル名valueText
        [SerializeField]
        [Header("コロシアムスキル")]
        private Text gvgSkillNameValueText;
        
        // コロシアムSP
        [SerializeField]
        private Text gvgSkillSpValueText;

        // コロシアム前提時間（分）
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesValueText;

        // コロシアム前提時間（分）Heading
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesHeadingText;
        
        // コロシアム前提時間（秒）
        [SerializeField]
        private Text gvgSkillLeadTimeSecondsValueText;
        
        // コロシアム効果時間（分）
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesValueText;

        // コロシアム効果時間（分）Heading
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesHeadingText;

        // コロシアム効果時間（秒）
        [SerializeField]
        private Text gvgSkillDurationTimeSecondsValueText;

        // コロシアム詳細
        [SerializeField]
        private Text gvgSkillDetailValueText;
        
        #endregion

        /// <summary>
        /// クエストスキル詳細のビュー追加
        /// </summary>
        /// <param name="skillNameValueString"></param>
        /// <param name="skillSpValueNum"></param>
        /// <param name="skillLeadTimeValueNum"></param>
        /// <param name="skillDurationTimeValueNum"></param>
        /// <param name="skillDetailValueString"></param>
        public void SetQuestSkillDetailView(string skillNameValueString, int skillSpValueNum, int skillLeadTimeValueNum,  int skillDurationTimeValueNum, string skillDetailValueString)
        {
            questSkillNameValueText.text = skillNameValueString;
            // "#,0" inserts group separators, so an SP of 1200 reads "1,200".
            questSkillSpValueText.text = skillSpValueNum.ToString("#,0");

            // Minutes and Seconds are the 0–59 components of the span, not totals: 125 gives 2 and
            // 5, and 3725 also gives 2 and 5 because its hour part is not shown.
            var timeSpan = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            // When the minute part is 0, the old minute text is kept but hidden by the next two
            // lines.
            if(timeSpan.Minutes > 0)questSkillLeadTimeMinutesValueText.text= timeSpan.Minutes.ToString();
            questSkillLeadTimeMinutesHeadingText.gameObject.SetActive(timeSpan.Minutes > 0);
            questSkillLeadTimeMinutesValueText.gameObject.SetActive(timeSpan.Minutes > 0);
            // Seconds are always written, so 45 shows only "45" with the minute pair hidden.
            questSkillLeadTimeSecondsValueText.text= timeSpan.Seconds.ToString();

            var durationTimeSpan = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            if(durationTimeSpan.Minutes > 0)questSkillDurationTimeMinutesValueText.text= durationTimeSpan.Minutes.ToString();
            questSkillDurationTimeMinutesHeadingText.gameObject.SetActive(durationTimeSpan.Minutes > 0);
            questSkillDurationTimeMinutesValueText.gameObject.SetActive(durationTimeSpan.Minutes > 0);
            questSkillDurationTimeSecondsValueText.text= durationTimeSpan.Seconds.ToString();

            // The detail string is assigned as is; null or empty is not rejected here.
            questSkillDetailValueText.text = skillDetailValueString;
        }

        /// <summary>
        /// GVGスキル詳細のビュー追加
        /// </summary>
        /// <param name="skillNameValueString"></param>
        /// <param name="skillSpValueNum"></param>
        /// <param name="skillLeadTimeValueNum"></param>
        /// <param name="skillDurationTimeValueNum"></param>
        /// <param name="skillDetailValueString"></param>
        public void SetGvgSkillDetailView(string skillNameValueString, int skillSpValueNum, int skillLeadTimeValueNum,  int skillDurationTimeValueNum, string skillDetailValueString)
        {
            // Mirrors SetQuestSkillDetailView line for line but targets the gvg block's texts.
            gvgSkillNameValueText.text = skillNameValueString;
            gvgSkillSpValueText.text = skillSpValueNum.ToString("#,0");

            var timeSpan = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            if(timeSpan.Minutes > 0)gvgSkillLeadTimeMinutesValueText.text= timeSpan.Minutes.ToString();
            gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(timeSpan.Minutes > 0);
            gvgSkillLeadTimeSecondsValueText.text= timeSpan.Seconds.ToString();

            // e.g. a 90-second duration has minute part 1 and second part 30, so the minute pair
            // is shown with "1" and the seconds text reads "30".
            var durationTimeSpan = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            if(durationTimeSpan.Minutes > 0)gvgSkillDurationTimeMinutesValueText.text= durationTimeSpan.Minutes.ToString();
            gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(durationTimeSpan.Minutes > 0);
            gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(durationTimeSpan.Minutes > 0);
            gvgSkillDurationTimeSecondsValueText.text= durationTimeSpan.Seconds.ToString();

            gvgSkillDetailValueText.text = skillDetailValueString;
        }
    }
}

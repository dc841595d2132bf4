/*
 * Fills the colosseum skill detail block of a deck card in one of two layouts. The weapon method
 * shows the weapon point display and passes each value to its own value component, hiding the
 * gvgSkillParts group. The summon method shows the summon point display and gvgSkillParts, and
 * writes names, points and times into Text fields. Lead time and duration are given in seconds and
 * split into minutes and seconds. The minutes text and its heading are shown only when there is a
 * whole minute. Each call sets both point displays and the group, so the two methods can be called
 * in either order.
 */
using System;
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキカードコロシアムスキル詳細パーツ
    /// </summary>
    public class DeckCardGvgSkillDetailParts : MonoBehaviour
    {
        /// <summary>
        /// コロシアムスキル名
        /// </summary>
        [SerializeField]
        [Header("コロシアムスキル")]
        private GvgSkillNameValue gvgSkillNameValue;

        /// <summary>
        /// コロシアムスキル再使用ポイント
        /// </summary>
        [SerializeField]
        private GvgSkillSpValue weaponGvgSkillSpValue;

        /// <summary>
        /// 召喚コロシアムスキルポイント
        /// </summary>
        [SerializeField]
        private GvgSkillSpValue artGvgSkillSpValue;

        /// <summary>
        /// コロシアムスキル射程
        /// </summary>
        [SerializeField]
        private GvgSkillAttackRangeValue gvgSkillAttackRangeValue;

        /// <summary>
        /// コロシアムスキルレベル
        /// </summary>
        [SerializeField]
        private GvgSkillLevelValue gvgSkillLevelValue;

        /// <summary>
        /// コロシアムスキル最大レベル
        /// </summary>
        [SerializeField]
        private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;

        /// <summary>
        /// コロシアムスキル詳細
        /// </summary>
        [SerializeField]
        private GvgSkillDetailValue gvgSkillDetailValue;

        /// <summary>
        /// GVGスキル
        /// </summary>
        [SerializeField]
        [Header("コロシアムスキル")]
        private GameObject gvgSkillParts;

        /// <summary>
        /// 召喚コロシアムスキル名
        /// </summary>
        [SerializeField]
        private Text gvgSkillNameValueText;

        /// <summary>
        /// コロシアムスキルポイント
        /// </summary>
        [SerializeField]
        private Text gvgSkillSpValueText;

        /// <summary>
        /// 召喚コロシアムスキル詠唱時間(分)
        /// </summary>
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesValueText;

        /// <summary>
        /// 召喚コロシアムスキル詠唱時間(分)見出し
        /// </summary>
        [SerializeField]
        private Text gvgSkillLeadTimeMinutesHeadingText;

        /// <summary>
        /// 召喚コロシアムスキル詠唱時間(秒)
        /// </summary>
        [SerializeField]
        private Text gvgSkillLeadTimeSecondsValueText;

        /// <summary>
        /// 召喚コロシアムスキル持続時間(分)
        /// </summary>
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesValueText;

        /// <summary>
        /// 召喚コロシアムスキル持続時間(分)見出し
        /// </summary>
        [SerializeField]
        private Text gvgSkillDurationTimeMinutesHeadingText;

        /// <summary>
        /// 召喚コロシアムスキル持続時間(秒)
        /// </summary>
        [SerializeField]
        private Text gvgSkillDurationTimeSecondsValueText;

        /// <summary>
        /// コロシアムスキル詳細詳細
        /// </summary>
        [SerializeField]
        private Text gvgSkillDetailValueText;

        /// <summary>
        /// 武器コロシアムスキル設定
        /// </summary>
        /// <param name="skillNameValueString">召喚コロシアムスキル名</param>
        /// <param name="skillSpValueNum">コロシアムスキルポイント</param>
        /// <param name="skillAttackRangeValueString">召喚コロシアムスキル射程</param>
        /// <param name="skillLevelValueNum">召喚コロシアムスキルレベル</param>
        /// <param name="skillMaxLevelValueNum">召喚コロシアムスキル最大レベル</param>
        /// <param name="skillDetailValueString">コロシアムスキル詳細詳細</param>
        public void SetWeaponDeckCardGvgSkillView(string skillNameValueString, int skillSpValueNum, string skillAttackRangeValueString,
            int skillLevelValueNum, int skillMaxLevelValueNum, string skillDetailValueString)
        {
            // The weapon layout shows only the weapon point display and hides the summon group.
            // Range, level and maximum level are shown only through the value components below.
            weaponGvgSkillSpValue.gameObject.SetActive(true);
            artGvgSkillSpValue.gameObject.SetActive(false);
            gvgSkillParts.gameObject.SetActive(false);

            // コロシアムスキル名
            gvgSkillNameValue.SetGvgSkillNameValueView(skillNameValueString);

            // コロシアムスキルポイント
            weaponGvgSkillSpValue.SetGvgSkillSpValueView(skillSpValueNum);

            // コロシアムスキル射程
            gvgSkillAttackRangeValue.SetGvgSkillAttackRangeValueView(skillAttackRangeValueString);

            // コロシアムスキルレベル
            gvgSkillLevelValue.SetGvgSkillLevelValueView(skillLevelValueNum);

            // コロシアムスキル最大レベル
            gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(skillMaxLevelValueNum);

            // コロシアムスキル詳細詳細
            gvgSkillDetailValue.SetGvgSkillDetailValueView(skillDetailValueString);
        }

        /// <summary>
        /// 召喚コロシアムスキル設定
        /// </summary>
        /// <param name="skillNameValueString">召喚コロシアムスキル名</param>
        /// <param name="skillSpValueNum">コロシアムスキルポイント</param>
        /// <param name="skillLeadTimeValueNum">召喚コロシアムスキル詠唱時間</param>
        /// <param name="skillDurationTimeValueNum">召喚コロシアムスキル持続時間</param>
        /// <param name="skillDetailValueString">コロシアムスキル詳細詳細</param>
        public void SetArtDeckCardGvgSkillView(string skillNameValueString, int skillSpValueNum, int skillLeadTimeValueNum, int skillDurationTimeValueNum,
            string skillDetailValueString)
        {
            // Summon layout: swaps the point display to the summon one and shows the
            // gvgSkillParts group.
            weaponGvgSkillSpValue.gameObject.SetActive(false);
            // The summon layout does not fill the range, level and maximum level components; they
            // keep the values from any earlier weapon call.
            artGvgSkillSpValue.gameObject.SetActive(true);
            gvgSkillParts.gameObject.SetActive(true);

            // コロシアムスキル名
            gvgSkillNameValueText.text = skillNameValueString;

            // コロシアムスキルポイント
            gvgSkillSpValueText.text = skillSpValueNum.ToString();

            // Minutes and Seconds are TimeSpan components. For example, 75 seconds shows 1 minute
            // and 15 seconds, and 40 seconds hides the minutes and shows 40.
            TimeSpan timeSpan = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            // コロシアムスキル詠唱時間(分)
            if (0 < timeSpan.Minutes)
            {
                // The minutes text is updated only when it will be shown. At zero it keeps its old
                // text, but the next line hides it.
                gvgSkillLeadTimeMinutesValueText.text = timeSpan.Minutes.ToString();
            }
            // The heading and the value share one condition, so the minutes label never appears
            // without its number.
            gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < timeSpan.Minutes);
            gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < timeSpan.Minutes);
            // コロシアムスキル詠唱時間(秒)
            gvgSkillLeadTimeSecondsValueText.text = timeSpan.Seconds.ToString();

            // Duration uses the same split as lead time: 130 seconds gives 2 minutes and 10
            // seconds.
            TimeSpan durationTimeSpan = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            // コロシアムスキル持続時間(分)
            if (0 < durationTimeSpan.Minutes)
            {
                gvgSkillDurationTimeMinutesValueText.text = durationTimeSpan.Minutes.ToString();
            }
            // At zero minutes, the duration minutes label and value are hidden together, so only
            // the seconds are shown.
            gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            // コロシアムスキル持続時間(秒)
            gvgSkillDurationTimeSecondsValueText.text = durationTimeSpan.Seconds.ToString();

            // コロシアムスキル詳細詳細
            gvgSkillDetailValueText.text = skillDetailValueString;
        }
    }
}

/*
 * Fills one colosseum skill detail view in either a weapon layout or an art layout. The name and
 * detail texts are shared. The weapon method writes SP and attack range and shows gvgSkillView.
 * The art method writes SP plus lead and duration times split into minutes and seconds and shows
 * artSkillView. Each method activates its own view and deactivates the other, so whichever is
 * called last sets the visible layout.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    /// <summary>
    /// 装備の進化素材にナイトメアを使用した場合は
    /// スキルの情報に残り時間や効果時間時間などの情報を追加で
    /// 表示する必要がある（SetArtEvolutionGvgSkillView）
    /// 装備の進化素材に武器を使用した場合は
    /// AttackRangeが表示される（SetWeaponEvolutionGvgSkillView）
    /// </summary>
    public class EvolutionGvgSkillDetailParts : MonoBehaviour
    {
        [SerializeField]
        [Header("コロシアムスキル（共通）")]
        private Text gvgSkillNameValueText;

        [SerializeField] private Text gvgSkillDetailValueText;
        
        [SerializeField]
        [Header("合成前コロシアムスキル（武器）")]
        private GameObject gvgSkillView;

        [SerializeField] private Text gvgSkillSpValueText;
        [SerializeField] private Text gvgSkillAttackRangeValueText;
        
        
        [SerializeField]
        [Header("コロシアムスキル（ナイトメア）")]
        private GameObject artSkillView;

        /// <summary>
        /// SP text for the art layout, separate from gvgSkillSpValueText in the weapon view.
        /// </summary>
        [SerializeField] private Text artGvgSkillSpValueText;
        
        [SerializeField] private Text gvgSkillLeadTimeMinutesHeadingText;
        [SerializeField] private Text gvgSkillLeadTimeMinutesValueText;
        [SerializeField]
        private Text gvgSkillLeadTimeSecondsValueText;
                
        [SerializeField] private Text gvgSkillDurationTimeMinutesHeadingText;
        [SerializeField] private Text gvgSkillDurationTimeMinutesValueText;
        [SerializeField]
        private Text gvgSkillDurationTimeSecondsValueText;

        /// <summary>
        /// Writes name, SP as a decimal string, range and detail, then shows the weapon view and
        /// hides the art view.
        /// </summary>
        public void SetWeaponEvolutionGvgSkillView(
            int gvgSkillMstId,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            string gvgSkillAttackRangeValueString,
            string gvgSkillDetailValueString)
        {
            gvgSkillNameValueText.text = gvgSkillNameValueString;
            gvgSkillSpValueText.text = gvgSkillSpValueNum.ToString();
            gvgSkillAttackRangeValueText.text = gvgSkillAttackRangeValueString;
            gvgSkillDetailValueText.text = gvgSkillDetailValueString;
            gvgSkillView.SetActive(true);
            artSkillView.SetActive(false);
        }

        /// <summary>
        /// Both times are seconds. Unlike the quest version, a negative lead time is not checked
        /// before TimeSpan.FromSeconds.
        /// </summary>
        public void SetArtEvolutionGvgSkillView(
            int gvgSkillMstId,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            int skillLeadTimeValueNum,
            int skillDurationTimeValueNum,
            string gvgSkillDetailValueString,
            int afterGvgSkillMstId)
        {
            gvgSkillNameValueText.text = gvgSkillNameValueString;
            artGvgSkillSpValueText.text = gvgSkillSpValueNum.ToString();
            gvgSkillDetailValueText.text = gvgSkillDetailValueString;
            // Minutes and Seconds are components within the hour. For example, 75 gives 1 and 15,
            // so the minutes heading and value appear with "1" and the seconds text reads "15". 45
            // gives 0 minutes, which hides both minute texts and leaves "45".
            var leadTimeSpan = TimeSpan.FromSeconds(skillLeadTimeValueNum);
            if (0 < leadTimeSpan.Minutes)
            {
                // When minutes are 0 this text is not rewritten and keeps any earlier value, but
                // it is hidden right after.
                gvgSkillLeadTimeMinutesValueText.text = leadTimeSpan.Minutes.ToString();
            }
            gvgSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < leadTimeSpan.Minutes);
            gvgSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < leadTimeSpan.Minutes);
            gvgSkillLeadTimeSecondsValueText.text = leadTimeSpan.Seconds.ToString();

            // Duration follows the same split. For example, 130 seconds shows 2 minutes and 10
            // seconds.
            var durationTimeSpan = TimeSpan.FromSeconds(skillDurationTimeValueNum);
            if (0 < durationTimeSpan.Minutes)
            {
                gvgSkillDurationTimeMinutesValueText.text = durationTimeSpan.Minutes.ToString();
            }
            gvgSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            gvgSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < durationTimeSpan.Minutes);
            gvgSkillDurationTimeSecondsValueText.text = durationTimeSpan.Seconds.ToString();
            gvgSkillView.SetActive(false);
            artSkillView.SetActive(true);
        }
    }
}

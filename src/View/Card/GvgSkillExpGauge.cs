/*
 * Draws a gvg skill's progress toward its next level as a bar scaled by a percentage, plus a
 * percent label. Both are swapped for max versions when the percentage is exactly 100. Unlike the
 * other gauges, it takes no isMax flag and derives the max state from the value. The bar setter
 * records the value for PercentageValue and can refresh the label too.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// gvgスキルの次のレベルまでのパーセンテージゲージ
    /// </summary>
    public class GvgSkillExpGauge : MonoBehaviour
    {
        // % 数値
        [SerializeField]
        private GameObject gvgSkillNextLevelExpPersentageValueText;

        // % MAX数値
        [SerializeField]
        private GameObject gvgSkillNextLevelExpPersentageMaxValueText;
        
        // 通常ゲージ
        [SerializeField]
        private GameObject gvgSkillExpGaugeNormalBar;

        // MAXゲージ
        [SerializeField]
        private GameObject gvgSkillExpGaugeMaxBar;

        /// <summary>
        /// Last percentage accepted by SetGvgSkillExpPercentGaugeBar.
        /// </summary>
        public int PercentageValue => percentageValue;

        private int percentageValue;

        /// <summary>
        /// Full bar width, which can be overridden in the inspector; the height stays fixed at 16.
        /// </summary>
        [SerializeField]
        private float skillExpPercentGaugeBarMaxSize = 103;
        private float skillExpPercentGaugeBarHeightSize = 16;

        /// <summary>
        /// gvgスキル経験値ゲージ
        /// </summary>
        /// <param name="expPercentage"></param>
        /// <param name="isChangeText">%のテキスト表示できるか</param>
        public void SetGvgSkillExpPercentGaugeBar(int expPercentage, bool isChangeText = true)
        {
            if (expPercentage < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            percentageValue = expPercentage;

            // Converted to a fraction: 100 becomes exactly 1.0, the only value that selects the
            // max bar, while 99 gives 0.99 and a bar 0.99 × 103 ≈ 101.97 wide.
            var expPercentageValue = expPercentage / 100.0f;
            gvgSkillExpGaugeNormalBar.SetActive(expPercentageValue != 1);
            gvgSkillExpGaugeMaxBar.SetActive(expPercentageValue == 1);
            gvgSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta =
                new Vector2(expPercentageValue * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);

            if (isChangeText)
            {
                SetGvgSkillExpPercentGaugeText(expPercentage);
            }
        }

        /// <summary>
        /// gvgスキル経験値パーセンテージのテキスト表示
        /// </summary>
        /// <param name="expPercentage"></param>
        public void SetGvgSkillExpPercentGaugeText(int expPercentage)
        {
            if (expPercentage < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            // Uses the same max test as the bar, so the label and bar agree when both are set from
            // one value.
            var expPercentageValue = expPercentage / 100.0f;
            gvgSkillNextLevelExpPersentageValueText.SetActive(expPercentageValue != 1);
            gvgSkillNextLevelExpPersentageMaxValueText.SetActive(expPercentageValue == 1);
            // The percent text is written even when the max label hides it.
            gvgSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = expPercentage.ToString() + "%";
        }
    }
}

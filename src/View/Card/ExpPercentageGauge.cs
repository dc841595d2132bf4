/*
 * Renders a skill's progress toward its next level as a bar whose width scales with a 0–100
 * percentage, plus a percent label; when isMax is set, a separate max bar and max label replace
 * the normal ones. The bar method stores the accepted percentage for PercentageValue and by
 * default also calls the text method, which can be called alone to change only the label.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// クエストスキルの次のレベルまでのパーセンテージゲージ
    /// </summary>
    public class ExpPercentageGauge : MonoBehaviour
    {
        // % 数値
        [SerializeField]
        private GameObject nextLevelExpPersentageValueText;

        // % MAX数値
        [SerializeField]
        private GameObject nextLevelExpPersentageMaxValueText;
        
        // 通常ゲージ
        [SerializeField]
        private GameObject expGaugeNormalBar;

        // MAXゲージ
        [SerializeField]
        private GameObject expGaugeMaxBar;

        /// <summary>
        /// Last percentage accepted by SetQuestSkillExpPercentGaugeBar; it stays 0 until that call
        /// and is not touched by the text method.
        /// </summary>
        public int PercentageValue => percentageValue;

        private int percentageValue;

        /// <summary>
        /// Serialized so the full bar width can be changed per instance in the inspector; the
        /// height below is not.
        /// </summary>
        [SerializeField]
        private float expPercentGaugeBarMaxSize = 103;
        private float expPercentGaugeBarHeightSize = 16;

        /// <summary>
        /// クエスト,gvgスキル詳細画面の経験値ゲージ
        /// </summary>
        /// <param name="expPercentValue"></param>
        /// <param name="isMax">最大か</param>
        /// <param name="isChangeText">%のテキスト表示できるか</param>
        public void SetQuestSkillExpPercentGaugeBar(int expPercentValue, bool isMax, bool isChangeText = true)
        {
            if (expPercentValue < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            percentageValue = expPercentValue;

            expGaugeNormalBar.SetActive(!isMax);
            expGaugeMaxBar.SetActive(isMax);
            // Width is the percentage of the full width: 50 gives 0.5 × 103 = 51.5 by 16. The size
            // is set even when the bar is hidden for max.
            expGaugeNormalBar.GetComponent<RectTransform>().sizeDelta =
                new Vector2(expPercentValue / 100f * expPercentGaugeBarMaxSize, expPercentGaugeBarHeightSize);

            if (isChangeText)
            {
                SetQuestSkillExpPercentGaugeText(expPercentValue, isMax);
            }
        }

        /// <summary>
        /// クエスト,gvgスキル詳細画面の経験値パーセンテージのテキスト表示
        /// </summary>
        /// <param name="expPercentValue"></param>
        /// <param name="isMax">最大か</param>
        public void SetQuestSkillExpPercentGaugeText(int expPercentValue, bool isMax)
        {
            if (expPercentValue < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            nextLevelExpPersentageValueText.SetActive(!isMax);
            nextLevelExpPersentageMaxValueText.SetActive(isMax);
            // The percent text is written even when isMax hides it, e.g. 75 becomes "75%".
            nextLevelExpPersentageValueText.GetComponent<Text>().text = expPercentValue.ToString() + "%";
        }
    }
}

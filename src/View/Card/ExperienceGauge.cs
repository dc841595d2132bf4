/*
 * Applies the same gauge pattern to card level progress: a normal bar sized by percentage, plus a
 * max bar and two labels toggled by isMax. The accepted value is kept for PercentageValue. The bar
 * setter can refresh the label itself or leave it to a later SetExpPercentGaugeText call.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// カードの次のレベルまでのパーセンテージゲージ
    /// </summary>
    public class ExperienceGauge : MonoBehaviour
    {
        // 通常ゲージ
        [SerializeField]
        private GameObject expGaugeNormalBar;

        // MAXゲージ
        [SerializeField]
        private GameObject expGaugeMaxBar;

        // % 数値
        [SerializeField]
        private GameObject cardExpPersentageValueText;

        // % MAX数値
        [SerializeField]
        private GameObject cardExpPersentageMaxText;
        
        /// <summary>
        /// Last value accepted by SetExpPercentGaugeBar; negative input leaves it unchanged.
        /// </summary>
        public int PercentageValue => percentageValue;

        private int percentageValue;

        /// <summary>
        /// Full width and height in RectTransform units; neither is serialized, so these defaults
        /// always apply.
        /// </summary>
        private float expPercentGaugeBarMaxSize = 198;
        private float expPercentGaugeBarHeightSize = 17;

        /// <summary>
        /// カードの経験値ゲージ
        /// </summary>
        /// <param name="expPercentValue"></param>
        /// <param name="isMax">最大か</param>
        /// <param name="isChangeText">%のテキスト表示できるか</param>
        public void SetExpPercentGaugeBar(int expPercentValue, bool isMax, bool isChangeText = true)
        {
            if (expPercentValue < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            percentageValue = expPercentValue;

            expGaugeNormalBar.SetActive(!isMax);
            expGaugeMaxBar.SetActive(isMax);
            // e.g. 40 gives 0.4 × 198 = 79.2 wide by 17 tall; dividing by the float 100f keeps the
            // fraction, whereas integer division would give 0 for anything under 100.
            expGaugeNormalBar.GetComponent<RectTransform>().sizeDelta =
                new Vector2(expPercentValue / 100f * expPercentGaugeBarMaxSize, expPercentGaugeBarHeightSize);

            if (isChangeText)
            {
                SetExpPercentGaugeText(expPercentValue, isMax);
            }
        }

        /// <summary>
        /// カードの経験値パーセンテージのテキスト表示
        /// </summary>
        /// <param name="expPercentValue"></param>
        /// <param name="isMax">最大か</param>
        public void SetExpPercentGaugeText(int expPercentValue, bool isMax)
        {
            if (expPercentValue < 0)
            {
                Debug.LogError("値が存在いない",this);
                return;
            }

            cardExpPersentageValueText.SetActive(!isMax);
            cardExpPersentageMaxText.SetActive(isMax);
            // The normal label gets "n%" even when isMax hides it in favor of the max label.
            cardExpPersentageValueText.GetComponent<Text>().text = expPercentValue.ToString() + "%";
        }
    }
}

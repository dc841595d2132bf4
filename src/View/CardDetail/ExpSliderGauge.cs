/*
 * Shows skill experience progress with a Slider driven by a percentage and a percent label. Once
 * the value reaches 100, the normal bar is swapped for a max bar.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.CardDetail
{
    public class ExpSliderGauge : MonoBehaviour
    {
        // スライダーの値
        [SerializeField] 
        private Slider skillGaugeSlider;

        // 通常ゲージ
        [SerializeField]
        private GameObject skillGaugeNormalBar;

        // MAXゲージ
        [SerializeField]
        private GameObject skillGaugeMaxBar;

        // % 数値
        [SerializeField]
        private Text skillNextLevelExpPersentageValueText;

        /// <summary>
        /// Takes a percentage in which 100 or more counts as max; no negative check is made.
        /// </summary>
        public void SetExpValue(int expPercentValue)
        {
            if (expPercentValue >= 100)
            {
                skillGaugeNormalBar.SetActive(false);
                skillGaugeMaxBar.SetActive(true);    
            }
            else
            {
                skillGaugeNormalBar.SetActive(true);
                skillGaugeMaxBar.SetActive(false);    
            }

            // The slider gets a fraction, e.g. 45 becomes 0.45; Slider clamps it into its own min
            // and max range, while the label still shows the raw "45%".
            skillGaugeSlider.value           = expPercentValue / 100f;
            skillNextLevelExpPersentageValueText.text = expPercentValue.ToString() + "%";
        }
        
        
    }
}

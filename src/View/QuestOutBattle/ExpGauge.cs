/*
 * Draws an experience bar whose filled width is current EXP divided by required EXP, multiplied by
 * the full gauge width, and writes the values as text. Start collapses the bar to zero width, and
 * SetExpPercentGaugeBar sets both the text and the width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    // EXP残量ゲージ
    public class ExpGauge : MonoBehaviour
    {
        [SerializeField]
        private RectTransform expGauge;
        [SerializeField]
        private RectTransform expGaugeBar;
        [SerializeField]
        private Text expValueText;

        private float expGaugePercentage = 1.0f;
        private float expGaugeBarHeightSize = 14.0f;

        // Use this for initialization
        void Start()
        {
            expGaugeBar.sizeDelta = new Vector2(0.0f, expGaugeBarHeightSize);
        }

        public void SetExpPercentGaugeBar(int expValue, int expTotalValue)
        {
            // Negative input logs an error and leaves the text and the bar as they were.
            if ((expValue < 0) || (expTotalValue < 0))
            {
                Debug.LogError("値が存在いない", this);
                return;
            }

            var expValueStr = string.Empty;
            // When both values are zero the gauge reads as maxed out: a full bar and the label
            // "MAX".
            if ((expValue == 0) && (expTotalValue == 0))
            {
                expGaugePercentage = 1.0f;
                expValueStr = "MAX";
            }
            else
            {
                // For example, 250 of 1000 gives 0.25, so the bar is a quarter of the gauge width.
                // A value above the total clamps to 1, and a positive value over a zero total
                // gives infinity, which also clamps to 1.
                expGaugePercentage = (float)expValue / expTotalValue;
                if (expGaugePercentage > 1.0f)
                {
                    expGaugePercentage = 1.0f;
                }
                // The "#,0" format adds group separators, so 12345 becomes "12,345" in cultures
                // that use a comma.
                expValueStr = expValue.ToString("#,0") + "/" + expTotalValue.ToString("#,0");
            }
            expValueText.text = expValueStr;

            // expGaugeのサイズ x 比率
            expGaugeBar.sizeDelta = new Vector2((expGaugePercentage * expGauge.sizeDelta.x), expGaugeBarHeightSize);
        }
    }
}

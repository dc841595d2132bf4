/*
 * Shows a gvg skill's maximum level on one Text in two styles, a bare number or a grouped number
 * prefixed with "Lv." for limit break screens. Callers can also hide or show that Text. Negative
 * levels are logged and leave the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルの最大レベル値の表示のバリュー
    /// </summary>
    public class GvgSkillMaxLevelValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillMaxLevelValueText;

        /// <summary>
        /// Gvgスキルのの最大レベル値のテキスト表示
        /// </summary>
        /// <param name="gvgSkillMaxLevelValueNum"></param>
        public void SetGvgSkillMaxLevelValueView(int gvgSkillMaxLevelValueNum)
        {
            if (gvgSkillMaxLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // No group format is used here, so 1000 shows "1000", while the limit break variant
            // shows "Lv.1,000".
            gvgSkillMaxLevelValueText.text = gvgSkillMaxLevelValueNum.ToString();
        }
        
        /// <summary>
        /// Gvgスキルの最大レベル値のテキスト表示(Lvありのバージョン)
        /// </summary>
        /// <param name="gvgSkillMaxLevelValueNum"></param>
        public void SetLimitBreakGvgSkillMaxLevelValueView(int gvgSkillMaxLevelValueNum)
        {
            if (gvgSkillMaxLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSkillMaxLevelValueText.text = "Lv." + gvgSkillMaxLevelValueNum.ToString("#,0");
        }

        /// <summary>
        /// テキスト表示するかどうか
        /// </summary>
        /// <param name="isActive"></param>
        public void SetActiveText(bool isActive)
        {
            // Only toggles visibility; the text content remains for when it is shown again.
            gvgSkillMaxLevelValueText.gameObject.SetActive(isActive);
        }
    }
}

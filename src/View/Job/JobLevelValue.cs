/*
 * Displays a level in levelValueText, either as a bare grouped number or prefixed with "JLv.", and
 * can recolor both the label and the value. Negative levels are logged and not shown.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Job
{
    /// <summary>
    /// キャラ画面：Lv表示
    /// </summary>
    public class JobLevelValue : MonoBehaviour
    {
        /// <summary>
        /// Written only by SetTextColor. The level setters write to levelValueText.
        /// </summary>
        [SerializeField]
        private Text lvText;

        /// <summary>
        /// レベルtxt
        /// </summary>
        [SerializeField]
        private Text levelValueText;

        /// <summary>
        /// Set処理
        /// </summary>
        public void SetLevelValueView(int levelValueNum)
        {
            if (levelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            levelValueText.text = levelValueNum.ToString("#,0");
        }

        public void SetLevelValueMergeEffectView(int levelValueNum)
        {
            if (levelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Only the value text gets the prefix, so 7 becomes "JLv.7" while lvText keeps its own
            // content.
            levelValueText.text = "JLv." + levelValueNum.ToString("#,0");
        }

        //add method for changing text-color
        public void SetTextColor()
        {
            Color color;
            // The eight-digit hex string ends in an alpha of FF, so the color is fully opaque.
            ColorUtility.TryParseHtmlString("#503B20FF", out color);
            lvText.color = color;
            levelValueText.color = color;
        }
    }
}

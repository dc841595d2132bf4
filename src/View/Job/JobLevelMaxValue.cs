/*
 * Displays a maximum level in a single text field, either as a bare grouped number or with a
 * "JLv." prefix. Negative values are ignored after an error is logged.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Job
{
    /// <summary>
    /// キャラ画面：LVMAX表示
    /// </summary>
    public class JobLevelMaxValue : MonoBehaviour
    {
        /// <summary>
        /// 最大Lvtxt
        /// </summary>
        [SerializeField]
        private Text levelMaxValueText;

        /// <summary>
        /// Set処理
        /// </summary>
        public void SetLevelMaxValueView(int levelMaxValueNum)
        {
            if (levelMaxValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            levelMaxValueText.text = levelMaxValueNum.ToString("#,0");
        }
        
        public void SetLevelMaxValueMergeEffectView(int levelMaxValueNum)
        {
            if (levelMaxValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Same check as the plain setter, but 60 is shown as "JLv.60".
            levelMaxValueText.text = "JLv." + levelMaxValueNum.ToString("#,0");
        }
    }
}

/*
 * Shows the maximum job level after the change in one Text, either as a bare number or, for the
 * merge effect, with a JLv. prefix.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// 獲得後の最大レベル
    /// </summary>
    public class AfterJobLevelMaxValue : MonoBehaviour
    {
        [SerializeField]
        private Text afterlevelMaxValueText;
        public void SetAfterLevelMaxValueView(int afterLevelMaxValueNum)
        {
            if (afterLevelMaxValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.afterlevelMaxValueText.text = afterLevelMaxValueNum.ToString();
        }

        /*
		* ユニットの記憶強化 
		*/
        public void SetAfterLevelMaxValueMergeEffectView(int afterLevelMaxValueNum)
        {
            // Example: 40 is shown as JLv.40; as with the plain setter, a negative value only logs
            // an error and leaves the text unchanged.
            if (afterLevelMaxValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.afterlevelMaxValueText.text = "JLv." + afterLevelMaxValueNum.ToString();
        }
    }
}

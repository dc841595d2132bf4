/*
 * Shows the job level after the change in one Text, either as a bare number or, for the merge
 * effect, with a JLv. prefix.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// 獲得後のレベル
    /// </summary>
    public class AfterJobLevelValue : MonoBehaviour
    {
        [SerializeField]
        private Text afterlevelValueText;
        public void SetAfterLevelValueView(int afterLevelValueNum)
        {
            if (afterLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.afterlevelValueText.text = afterLevelValueNum.ToString();
        }

        /*
		* ユニットの記憶強化 
		*/
        public void SetAfterLevelValueMergeEffectView(int afterLevelValueNum)
        {
            // Example: 12 is shown as JLv.12; a negative value only logs an error and leaves the
            // text unchanged.
            if (afterLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.afterlevelValueText.text = "JLv." + afterLevelValueNum.ToString();
        }
    }
}

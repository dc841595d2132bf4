/*
 * Writes a non-negative experience value with group separators, e.g. 12345 as 12,345; a negative
 * value logs an error and keeps the existing text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// 獲得後の経験値
    /// </summary>
    public class AfterJobExpValue : MonoBehaviour
    {
        [SerializeField]
        private Text afterJobExpValueText;
        public void SetAfterJobExpValueView(int afterJobExpValueNum)
        {
            if (afterJobExpValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.afterJobExpValueText.text = afterJobExpValueNum.ToString("#,0");
        }
    }
}

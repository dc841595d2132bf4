/*
 * Writes a point amount into a text field with digit grouping and rejects negative values.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Job
{
    /// <summary>
    /// 熟練度表示
    /// </summary>
    public class JobExpValue : MonoBehaviour
    {
        /// <summary>
        /// 熟練度txt
        /// </summary>
        [SerializeField]
        private Text jobExpValueText;

        /// <summary>
        /// Set処理
        /// </summary>
        /// <param name="jobExpValueNum"></param>
        public void SetJobExpValueView(int jobExpValueNum)
        {
            // A negative value logs an error and leaves the previous text in place. A value of 0
            // is accepted.
            if (jobExpValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The format "#,0" groups thousands, so 12345 shows as 12,345 under a culture that
            // separates groups with commas.
            jobExpValueText.text = jobExpValueNum.ToString("#,0");
        }
    }
}

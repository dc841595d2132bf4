/*
 * Writes a job name into its text field, logging an error and keeping the old text when the name
 * is null or empty.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Job
{
    /// <summary>
    /// ジョブ画面：ジョブ表示
    /// </summary>
    public class JobNameValue : MonoBehaviour
    {
        /// <summary>
        /// ジョブ名txt
        /// </summary>
        [SerializeField]
        private Text jobNameValueText;

        /// <summary>
        /// Set処理
        /// </summary>
        public void SetJobNameValueView(string jobNameValueString)
        {
            // Null and empty strings are treated the same, so a blank name never replaces the
            // current text.
            if (string.IsNullOrEmpty(jobNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            jobNameValueText.text = jobNameValueString;
        }
    }
}

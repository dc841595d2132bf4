using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// Shows a class name. An empty or null name is logged and the previous text is kept.
    /// </summary>
    public class JobNameValue : MonoBehaviour
    {
        [SerializeField] private Text jobNameValueText;

        public void SetJobNameValueView(string jobNameValueString)
        {
            // Empty input leaves the old text in place instead of blanking it.
            if (String.IsNullOrEmpty(jobNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            
            jobNameValueText.text = jobNameValueString;
        }
    }
}

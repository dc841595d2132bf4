/*
 * Writes a non-negative integer into one Text, either as plain digits or prefixed with "JLv."; a
 * negative value is logged as an error and leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    public class JobValue : MonoBehaviour
    {
        [SerializeField] private Text valueText;
        
        public void SetValueView(int valueNum)
        {
            if (valueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            
            valueText.text = valueNum.ToString();
        }
        
        
        public void SetValueJLvView(int valueNum)
        {
            if (valueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            
            // For example, 7 becomes "JLv.7", with no digit grouping.
            valueText.text = "JLv." + valueNum.ToString();
        }
    }
}

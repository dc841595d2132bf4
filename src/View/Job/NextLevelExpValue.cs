/*
 * Shows a next-level experience amount as plain digits in one Text; a negative amount logs an
 * error and leaves the previous text in place.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    public class NextLevelExpValue : MonoBehaviour
    {
        [SerializeField] private Text nextJobExpValueText;

        public void SetNextJobExpValueView(int nextJobExpValueNum)
        {
            if (nextJobExpValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            nextJobExpValueText.text = nextJobExpValueNum.ToString();
        }
    }
}

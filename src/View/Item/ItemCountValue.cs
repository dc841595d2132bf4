/*
 * Writes a non-negative item count to its Text without separators; a negative value logs an error
 * with this component as context and leaves the previous text.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Item
{
    /// <summary>
    /// アイテム数
    /// </summary>
    public class ItemCountValue : MonoBehaviour
    {
        [SerializeField]
        private Text itemCountValueText;
        public void SetItemCountValueNumView(int itemCountValueNum)
        {
            if (itemCountValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.itemCountValueText.text = itemCountValueNum.ToString();
        }
    }
}

/*
 * Writes the owned money into a bracketed label ending in G, colouring the amount by whether it
 * covers a cost.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材不足用のコスト値.
    /// </summary>
    public class MaterialShortageCostMoneyValue : MonoBehaviour
    {
        /// <summary>　コスト表示　テキスト部分. </summary>
        [SerializeField]
        private Text moneyValueText = null;

        /// <summary>
        /// コストを表示する.
        /// </summary>
        /// <param name="moneyValueNum">Money value number.</param>
        public void SetMoneyValueView(int moneyValueNum, int materialShortageCostMoneyValueNum)
        {
            // A negative amount logs an error and keeps the old text.
            if (moneyValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            //　コスト表示
            moneyValueText.text = "(持有";
            // Money equal to or above the cost gets the first colour. Example: 1500 against 2000
            // gets the second colour and reads 1,500 after grouping.
            if (moneyValueNum >= materialShortageCostMoneyValueNum)
            {
                moneyValueText.text += "<color=#382F28FF>" + moneyValueNum.ToString("#,0") + "</color>";
            }
            else
            {
                moneyValueText.text += "<color=#B42F00FF>" + moneyValueNum.ToString("#,0") + "</color>";
            }
            moneyValueText.text += "G)";
        }
    }
}

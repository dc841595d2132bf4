/*
 * Shows a non-negative money amount on the card screen as grouped digits, plain when it is zero
 * and wrapped in a rich-text color tag otherwise; negative input is logged and ignored.
 */
using Alice.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// カード画面で表示する金額（値が0でない場合は赤色表示になる仕様）
    /// </summary>
    public class CostMoneyValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text moneyValueText;

        /// <summary>
        /// コストのテキスト表示
        /// </summary>
        /// <param name="moneyValueNum"></param>
        public void SetMoneyValueView(int moneyValueNum)
        {
            // A negative value logs an error with this component as context and returns, so the
            // previous text stays on screen.
            if (moneyValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            if (moneyValueNum == 0)
            {
                moneyValueText.text = moneyValueNum.ToString("#,0");
            }
            else
            {
                // Any positive amount gets the color tag, e.g. 1500 is written as "1,500" inside
                // it.
                moneyValueText.text = "<color=#B42F00FF>" + moneyValueNum.ToString("#,0") + "</color>";
            }
        }
    }
}

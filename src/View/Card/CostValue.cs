/*
 * Writes a non-negative cost onto a Text as grouped digits, such as 1200 as "1,200"; negative
 * input is logged with this component as context and leaves the old text in place.
 */
using Alice.AssetBundle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// カード画面で表示するコスト値
    /// </summary>
    public class CostValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text costValueText;

        /// <summary>
        /// コストのテキスト表示
        /// </summary>
        /// <param name="costValueNum"></param>
        public void SetCostValueView(int costValueNum)
        {
            if (costValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            costValueText.text = costValueNum.ToString("#,0");
        }
    }
}

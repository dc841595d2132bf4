/*
 * Shows a card's cost through the "Cost:{0}" pattern, so a cost of 12 reads "Cost:12"; any integer
 * is accepted, including a negative one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カード詳細コストView
    /// </summary>
    public class CardDetailCostView : MonoBehaviour
    {
        /// <summary> コストテキスト文字列 </summary>
        private const string costStr = "Cost:{0}";

        /// <summary>コストテキスト</summary>
        [SerializeField] private Text costText;
        
        public void SetUI(int cost)
        {
            costText.text = string.Format(costStr, cost);
        }
    }
}

/*
 * Writes the deck cost into one Text label in three formats. The formats are "cost/max",
 * "old→new/max" for a pending change, and "cost/max" with the cost coloured when the caller flags
 * it as over the limit. Each call replaces the whole label text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckCostParts : MonoBehaviour
    {

        [SerializeField]
        private Text deckCostText;

        public void Initialize(int deckCost, int maxDeckCost)
        {
            // For example, 8 and 10 give "8/10".
            this.deckCostText.text = deckCost.ToString() + "/" + maxDeckCost.ToString();
        }

        /// <summary>
        /// デッキコストの表示を変更.
        /// </summary>
        /// <param name="oldDeckCost">更新前のデッキコスト.</param>
        /// <param name="newDeckCost">更新後のデッキコスト.</param>
        /// <param name="maxDeckCost">最大デッキコスト.</param>
        public void ChangeDeckCost(int oldDeckCost, int newDeckCost, int maxDeckCost)
        {
            // For example, 8, 12 and 10 give "8→12/10"; no over-limit colouring is applied here.
            this.deckCostText.text = oldDeckCost.ToString() + "→" + newDeckCost.ToString() + "/" + maxDeckCost.ToString();
        }

        /// <summary>
        /// デッキコストの表示.
        /// </summary>
        /// <param name="deckCost">デッキコスト.</param>
        /// <param name="maxDeckCost">最大デッキコスト.</param>
        /// <param name="isCostOver">デッキコスト超過のフラグ.</param>
        public void ViewDeckCost(int deckCost, int maxDeckCost, bool isCostOver)
        {
            // The flag comes from the caller and is not derived from the two numbers here.
            if (isCostOver)
            {
                // A rich-text colour tag wraps only the cost. For example, 12, 10 and true give
                // "<color=#B42F00>12</color>/10"; the Text shows the colour only when its
                // rich-text option is on.
                this.deckCostText.text = "<color=#B42F00>" + deckCost.ToString() + "</color>" + "/" + maxDeckCost.ToString();
            }
            else
            {
                this.deckCostText.text = deckCost.ToString() + "/" + maxDeckCost.ToString();
            }
        }
    }
}

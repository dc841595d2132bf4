/*
 * Writes a deck's card count as "count/max" into a single Text label; for example, 3 and 5 give
 * "3/5".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckCountCostParts : MonoBehaviour
    {
        [SerializeField]
        private Text deckCardCountText;

        public void Initialize(int cardCount, int maxCardCount)
        {
            this.deckCardCountText.text = cardCount.ToString() + "/" + maxCardCount.ToString();
        }
    }
}

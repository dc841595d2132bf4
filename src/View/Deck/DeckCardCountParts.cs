/*
 * Writes a card count as "count/max" into a Text; for example, 12 and 20 give "12/20".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckCardCountParts : MonoBehaviour
    {
        [SerializeField]
        private Text deckCardCountText = default;

        public void Initialize(int cardCount, int maxCardCount)
        {
            deckCardCountText.text = cardCount.ToString() + "/" + maxCardCount.ToString();
        }
}
}

/*
 * Shows the number of decks and its maximum in two labels. Initialize sets both through setters
 * that reject zero or negative values. A rejected value logs an error with this component as
 * context and leaves that label unchanged; the other label is still set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckCountParts : MonoBehaviour
    {
        [SerializeField]
        private Text deckSetCountValueText;

        [SerializeField]
        private Text deckSetCountMaxValueText;

        public void Initialize(int deckCount, int maxDeckCount)
        {
            SetDeckSetCountValueText(deckCount);
            SetDeckSetCountMaxValueText(maxDeckCount);
        }

        /// <summary>
        /// デッキセット数を取得して表示させる
        /// </summary>
        /// <param name="deckSetCountValueNum">デッキセット数の値.</param>
        private void SetDeckSetCountValueText(int deckSetCountValueNum)
        {
            // Zero counts as invalid here, unlike the character level setters, which accept 0.
            if (deckSetCountValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            deckSetCountValueText.text = deckSetCountValueNum.ToString();
        }

        /// <summary>
        /// デッキセットMAX数を取得して表示させる
        /// </summary>
        /// <param name="deckSetCountMaxValueNum">デッキセットMAX数の値.</param>
        private void SetDeckSetCountMaxValueText(int deckSetCountMaxValueNum)
        {
            if (deckSetCountMaxValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // The separator lives in the max label, so the two labels read together as, for
            // example, "3" and " / 5".
            deckSetCountMaxValueText.text = " / " + deckSetCountMaxValueNum.ToString();
        }
    }
}

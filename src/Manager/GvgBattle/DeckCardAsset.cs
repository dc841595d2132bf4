/*
 * Pairs a card master id with its sprite: Set stores both values and the two getters return them
 * unchanged, with no checks.
 */
using UnityEngine;
namespace Alice.Manager.GvgBattle
{   
    public class DeckCardAsset
    {
        private int cardMstId;
        private Sprite cardSprite;

        public int GetCardMstId()
        {
            return cardMstId;
        }
        public Sprite GetCardSprite()
        {
            return cardSprite;
        }

        public void Set(int id, Sprite sprite)
        {
            cardMstId = id;
            cardSprite = sprite;
        }
    }
}

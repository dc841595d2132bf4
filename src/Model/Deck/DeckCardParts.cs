/*
 * A Unity UI component that shows one card in a deck view: its image, attack and defence values,
 * and a selection marker with an order number. SetCardStatus records the card's cardDataId and
 * passes it to the optional select button, so the button holds no id until that call. SelectCard
 * and UnselectCard always toggle the marker image and the number text together.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using Alice.View.Card;

namespace Alice.Model.Deck
{
    public class DeckCardParts : MonoBehaviour
    {
        /// <summary>
        /// These fields are assigned in the Unity inspector; every field except the select button
        /// is used without a null check.
        /// </summary>
        [SerializeField]
        private Image deckCardImage;

        [SerializeField]
        private Text deckCardAttackValueText;

        [SerializeField]
        private Text deckCardDefenceValueText;

        [SerializeField]
        private Image deckCardSelectedImage;

        [SerializeField]
        private Text deckCardSelectedIndexText;

        [SerializeField]
        private CardSelectButton deckCardSelectButton;

        /// <summary>
        /// Set only by SetCardStatus, and stays 0 until then.
        /// </summary>
        public int cardDataId { get; private set; }

        /// <summary>
        /// カード画像をセットする
        /// </summary>
        /// <param name="sprite">装備カード画像</param>
        public void SetCardImage(Sprite sprite)
        {
            deckCardImage.sprite = sprite;
        }

        /// <summary>
        /// ステータスをセットする
        /// </summary>
        /// <param name="cardData">装備カードデータ</param>
        public void SetCardStatus(CardDataModel cardData)
        {
            cardDataId = cardData.cardDataRecord.cardDataId;
			// The select button is optional, so a card view without one still shows its status.
			if(deckCardSelectButton != null){
				deckCardSelectButton.SetCardDataId(cardDataId);
			}
            deckCardAttackValueText.text = cardData.cardDataRecord.attack.ToString();
            deckCardDefenceValueText.text = cardData.cardDataRecord.defence.ToString();
        }

        /// <summary>
        /// カードを選択中にする
        /// </summary>
        /// <param name="index">選択中の番号</param>
        public void SelectCard(int index)
        {
            // The number is shown exactly as given, so the caller decides whether numbering starts
            // at 0 or 1.
            deckCardSelectedIndexText.text = index.ToString();
            deckCardSelectedImage.enabled = true;
            deckCardSelectedIndexText.enabled = true;
        }

        /// <summary>
        /// カードの選択中を解除する
        /// </summary>
        public void UnselectCard()
        {
            deckCardSelectedIndexText.text = string.Empty;
            deckCardSelectedImage.enabled = false;
            deckCardSelectedIndexText.enabled = false;
        }
    }
}

/*
 * Fills the card detail panel with the card's name and its maximum attack, defence, magic attack
 * and magic defence from the card master record, then shows the panel. The "#,0" format groups
 * thousands and prints zero as "0", so 12345 becomes "12,345".
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;

/// <summary>
/// カード強化の右側ウィンドウに表示しているカードをクリック時に、カード詳細について
/// </summary>
namespace Alice.View.CardMerge
{
    public class CardMainDetailView : MonoBehaviour {

        public Text cardNameText;
        public Text cardAttackValueText;
        public Text cardDefenceValueText;
        public Text cardMagicAttackValueText;
        public Text cardMagicDefenceValueText;

        /// <summary>
        /// The texts are written before SetActive(true), so the panel never appears with the
        /// previous card's values.
        /// </summary>
        public void SetUI(CardModel cardModel)
        {
            cardNameText.text = cardModel.cardMstModel.cardMstRecord.name;
            cardAttackValueText.text = cardModel.cardMstModel.cardMstRecord.maxAttack.ToString("#,0");
            cardDefenceValueText.text = cardModel.cardMstModel.cardMstRecord.maxDefence.ToString("#,0");
            cardMagicAttackValueText.text = cardModel.cardMstModel.cardMstRecord.maxMagicAttack.ToString("#,0");
            cardMagicDefenceValueText.text = cardModel.cardMstModel.cardMstRecord.maxMagicDefence.ToString("#,0");
            gameObject.SetActive(true);
        }
    }
}

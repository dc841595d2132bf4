/*
 * Shows a card's stats on the medal trade screen. SetMedalTradeStatusView writes the cost, name,
 * maximum level and maximum attack, defence, magic attack and magic defence into child views. The
 * three Set...StatusView methods only switch which stat rows and the cost are visible for each
 * card kind. The displayed values therefore come from SetMedalTradeStatusView alone.
 */
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.CardDetail;
using UnityEngine;

namespace Alice.View.MedalTrade
{
    public class MedalTradeStatusView : MonoBehaviour
    {
        [SerializeField]
        [Header("名前")]
        private CardName cardName;

        [Header("レベル")]
        [SerializeField]
        private LevelValue levelValue;

        [SerializeField]
        [Header("コスト")]
        private CardDetailCostView costValue;

        [Header("ステータス")]
        [SerializeField]
        private StatusValue statusValue;

        [SerializeField]
        [Header("物理攻撃")]
        private GameObject attackPowerParts;

        [SerializeField]
        [Header("物理防御")]
        private GameObject defencePowerParts;

        [SerializeField]
        [Header("魔法攻撃")]
        private GameObject magicPowerParts;

        /// <summary>
        /// The weapon and art views differ only in whether the cost is shown.
        /// </summary>
        public void SetWeaponStatusView()
        {
            attackPowerParts.SetActive(true);
            defencePowerParts.SetActive(true);
            costValue.gameObject.SetActive(true);
        }

        public void SetProtectorStatusView()
        {
            attackPowerParts.SetActive(false);
            magicPowerParts.SetActive(false);
            costValue.gameObject.SetActive(false);
        }

        public void SetArtStatusView()
        {
            attackPowerParts.SetActive(true);
            defencePowerParts.SetActive(true);
            costValue.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Uses the model's Max values throughout, so the panel shows the card at its maximum level
        /// and stats rather than at a current level.
        /// </summary>
        public void SetMedalTradeStatusView(CardModel cardModel)
        {
            costValue.SetUI(cardModel.DeckCost);
            cardName.SetCardNameValueView(cardModel.Name);
            levelValue.SetLevelValueView(cardModel.MaxLevel, false);
            statusValue.SetStatusValueView(cardModel.MaxAttack, cardModel.MaxDefence, cardModel.MaxMagicAttack,
                cardModel.MaxMagicDefence, false, false);
        }
    }
}

/*
 * Shows a card's maximum attack, magic attack, defense and magic defense, read from a CardModel
 * built from the master data with a null first argument. The "#,0" format groups digits and drops
 * decimals, so 12345 becomes 12,345 with the current culture's separator.
 */
using Alice.Model.Card;
using UnityEngine.UI;
using UnityEngine;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupStatsView : MonoBehaviour
    {
        [SerializeField] private Text attackText;
        [SerializeField] private Text magicAttackText;
        [SerializeField] private Text defenseText;
        [SerializeField] private Text magicDefenseText;

        public void SetUI( CardMstModel cardMstModel )
        {
            var cardModel = new CardModel(null, cardMstModel);
            
            attackText.text = $"{cardModel.MaxAttack:#,0}";
            magicAttackText.text = $"{cardModel.MaxMagicAttack:#,0}";
            defenseText.text = $"{cardModel.MaxDefence:#,0}";
            magicDefenseText.text = $"{cardModel.MaxMagicDefence:#,0}";
        }
    }
}

/*
 * Shows a card's four maximum combat stats. It wraps the master data in a CardModel with a null
 * first argument and formats each value with the "#,0" pattern. That pattern rounds to a whole
 * number and adds group separators; for example, 12345 becomes "12,345" under a culture that
 * groups with commas.
 */
using UnityEngine;
using Alice.Model.Card;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャピックアップのステータス部表示クラス
    /// </summary>
    public class GachaPickupStatsView : MonoBehaviour
    {
        [SerializeField]
        private Text attackText;

        [SerializeField]
        private Text magicAttackText;

        [SerializeField]
        private Text defenseText;

        [SerializeField]
        private Text magicDefenseText;

        public void SetUI(CardMstModel cardMstModel)
        {
            var cardModel = new CardModel(null, cardMstModel);
            attackText.text = cardModel.MaxAttack.ToString("#,0");
            magicAttackText.text = cardModel.MaxMagicAttack.ToString("#,0");
            defenseText.text = cardModel.MaxDefence.ToString("#,0");
            magicDefenseText.text = cardModel.MaxMagicDefence.ToString("#,0");
        }
    }
}

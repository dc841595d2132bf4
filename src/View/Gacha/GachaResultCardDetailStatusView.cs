/*
 * Fills the normal card status panel with the card's max level, its maximum attack, magic attack,
 * defence and magic defence, its deck cost and its description. Each value goes through SetText,
 * which skips a Text field that is left unassigned.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 卡牌属性界面（最大等级、攻击、魔攻、防御、魔防、费用、说明）
    /// </summary>
    public class GachaResultCardDetailStatusView : MonoBehaviour
    {
        [SerializeField]
        private Text maxLevelText = null;

        [SerializeField]
        private Text attackText = null;

        [SerializeField]
        private Text magicAttackText = null;

        [SerializeField]
        private Text defenceText = null;

        [SerializeField]
        private Text magicDefenceText = null;

        [SerializeField]
        private Text costText = null;

        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// 设置卡牌属性
        /// </summary>
        public void SetUI(CardMstModel cardMstModel)
        {
            // Numbers use plain int formatting, so a max level of 1200 shows as 1200 with no
            // grouping.
            SetText(this.maxLevelText, cardMstModel.MaxLevel.ToString());
            SetText(this.attackText, cardMstModel.MaxAttack.ToString());
            SetText(this.magicAttackText, cardMstModel.MaxMagicAttack.ToString());
            SetText(this.defenceText, cardMstModel.MaxDefence.ToString());
            SetText(this.magicDefenceText, cardMstModel.MaxMagicDefence.ToString());
            SetText(this.costText, cardMstModel.DeckCost.ToString());
            SetText(this.descriptionText, cardMstModel.Description);
        }

        /// <summary>
        /// A null field is skipped so the rest of the panel is still written.
        /// </summary>
        private static void SetText(Text text, string value)
        {
            if (text != null)
            {
                text.text = value;
            }
        }
    }
}

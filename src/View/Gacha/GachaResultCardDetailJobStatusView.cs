/*
 * Fills the job panel of a job-release card. SetStatusUI writes the card's name, its maximum
 * attack, magic attack, defence and magic defence, and its description into the text fields.
 * SetImageUI sets the job image. SetText skips any text field left unassigned, so the others are
 * still filled.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 职业属性界面（职业卡牌的图片和属性）
    /// </summary>
    public class GachaResultCardDetailJobStatusView : MonoBehaviour
    {
        [SerializeField]
        private Image jobImage = null;

        [SerializeField]
        private Text jobNameText = null;

        [SerializeField]
        private Text attackText = null;

        [SerializeField]
        private Text magicAttackText = null;

        [SerializeField]
        private Text defenceText = null;

        [SerializeField]
        private Text magicDefenceText = null;

        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// 设置职业属性
        /// </summary>
        public void SetStatusUI(CardMstModel cardMstModel)
        {
            SetText(this.jobNameText, cardMstModel.Name);
            // The numbers are the card's Max values, written with plain int formatting and no
            // digit grouping.
            SetText(this.attackText, cardMstModel.MaxAttack.ToString());
            SetText(this.magicAttackText, cardMstModel.MaxMagicAttack.ToString());
            SetText(this.defenceText, cardMstModel.MaxDefence.ToString());
            SetText(this.magicDefenceText, cardMstModel.MaxMagicDefence.ToString());
            SetText(this.descriptionText, cardMstModel.Description);
        }

        /// <summary>
        /// 设置职业图片
        /// </summary>
        public void SetImageUI(Sprite cardSprite)
        {
            if (this.jobImage != null)
            {
                this.jobImage.sprite = cardSprite;
            }
        }

        /// <summary>
        /// Shared null check, so each field can be left out of the prefab on its own.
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

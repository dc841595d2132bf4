/*
 * Fills the title row of a card detail panel from master data. The rarity and attribute icons come
 * from LocalImageAssetProvider, the name comes straight from the record, and the level label shows
 * level 1 against the card's maximum level.
 */
namespace Alice.View.Gacha
{
    using Alice.AssetBundle.Common;
    using Alice.Manager.Gacha;
    using Alice.Model.Card;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using RenvaNix.Core.Common;

    /// <summary>
    /// 卡牌详细档案面板(标题)
    /// </summary>
    public class GachaResultCardDetailTitleView : MonoBehaviour
    {
        /// <summary>
        /// 卡牌等级文案
        /// </summary>
        private const string cardLevelTextStr = "Lv:1/<size=24px>{0}</size>";

        /// <summary>
        /// 稀有度图标
        /// </summary>
        [SerializeField]
        private Image cardRarityImage = null;

        /// <summary>
        /// 卡牌名称
        /// </summary>
        [SerializeField]
        private Text cardNameText = null;

        /// <summary>
        /// 属性图标
        /// </summary>
        [SerializeField]
        private Image cardAttributeImage = null;

        /// <summary>
        /// 卡牌等级
        /// </summary>
        [SerializeField]
        private Text cardLevelText = null;

        /// <summary>
        /// 设置资料
        /// </summary>
        /// <param name="cardMstModel">卡牌资料</param>
        public void SetUI(CardMstModel cardMstModel)
        {
            this.cardRarityImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity)cardMstModel.cardMstRecord.rarity);
            this.cardNameText.text = cardMstModel.cardMstRecord.name;
            // Enemy-type cards get no attribute icon: the Image component is disabled instead of
            // being given a sprite.
            if (cardMstModel.cardMstRecord.cardType == (int)CardType.Enemy)
            {
                this.cardAttributeImage.enabled = false;
            }
            else
            {
                this.cardAttributeImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetAttributeImage((CardAttribute)cardMstModel.cardMstRecord.attribute);
            }

            // A CardModel is built with a null first argument only so that MaxLevel can be read
            // from the master data.
            var cardModel = new CardModel(null, cardMstModel);
            // For example, MaxLevel 80 gives "Lv:1/<size=24px>80</size>", where the size tag is
            // rich text that draws the maximum smaller.
            this.cardLevelText.text = string.Format(cardLevelTextStr, cardModel.MaxLevel);
        }
    }
}

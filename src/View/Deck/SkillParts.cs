/*
 * Fills one skill panel from a card's data record, the card's master record and a skill's master
 * data. The attribute icon is chosen from the card's attribute, and the card name, skill name, SP
 * cost, level, effect range and description are written as text. The level comes from the card
 * data's frontSkillLevel, while the skill name, SP, effect range and description come from the
 * skill model. Initialize is the only method and can be called again to refill the panel.
 */
using Alice.Model.Card;
using Alice.Model.Skill;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck {
    public class SkillParts : MonoBehaviour {
        /// <summary>
        /// カード属性アイコン画像
        /// </summary>
        [SerializeField]
        private Image cardAttributeIconImage;
        /// <summary>
        /// カード名テキスト
        /// </summary>
        [SerializeField]
        private Text cardNameText;
        /// <summary>
        /// カード画像
        /// </summary>
        [SerializeField]
        private Image cardImage;
        /// <summary>
        /// スキル名値テキスト
        /// </summary>
        [SerializeField] 
        private Text skillNameValueText;
        /// <summary>
        /// スキルSP値テキスト
        /// </summary>
        [SerializeField]
        private Text spValueText;
        /// <summary>
        /// スキル習得レベル値テキスト
        /// </summary>
        [SerializeField]
        private Text skillLevelValueText;
        /// <summary>
        /// スキル効果範囲値テキスト
        /// </summary>
        [SerializeField]
        private Text effectRangeValueText;
        /// <summary>
        /// スキル説明文テキスト
        /// </summary>
        [SerializeField]
        private Text skillDescriptionText;
        /// <summary>
        /// 属性画像（炎）
        /// </summary>
        [SerializeField]
        private Sprite attributeFireImage;
        /// <summary>
        /// 属性画像（水）
        /// </summary>
        [SerializeField]
        private Sprite attributeWaterImage;
        /// <summary>
        /// 属性画像（風）
        /// </summary>
        [SerializeField]
        private Sprite attributeWindImage;

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="cardDataModel"></param>
        /// <param name="cardMstModel"></param>
        /// <param name="skillMstModel"></param>
        public void Initialize(
            CardDataModel cardDataModel,
            CardMstModel cardMstModel,
            SkillMstModel skillMstModel
        ) {
            // 攻撃属性アイコン
            switch (cardMstModel.cardMstRecord.attribute) {
                // The stored attribute is an int compared against the CardAttribute values. A
                // value other than fire, water or wind matches no case and leaves the icon's
                // previous sprite.
                case (int)CardAttribute.Fire:
                    cardAttributeIconImage.sprite = this.attributeFireImage;
                    break;
                // Each attribute has its own sprite field, and every case ends in break, so a
                // matching attribute causes exactly one sprite assignment.
                case (int)CardAttribute.Water:
                    cardAttributeIconImage.sprite = this.attributeWaterImage;
                    break;
                case (int)CardAttribute.Wind:
                    cardAttributeIconImage.sprite = this.attributeWindImage;
                    break;
            }
            // カード名
            this.cardNameText.text = cardMstModel.cardMstRecord.name;
            // スキル名
            this.skillNameValueText.text = skillMstModel.Name;
            // 消費SP
            this.spValueText.text = skillMstModel.Sp.ToString();
            // 習得レベル
            this.skillLevelValueText.text = cardDataModel.cardDataRecord.frontSkillLevel.ToString();
            // 効果範囲
            this.effectRangeValueText.text = skillMstModel.AttackEffect.ToString();
            // 説明文
            this.skillDescriptionText.text = skillMstModel.Description;
        }
    }
}

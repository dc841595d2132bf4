/*
 * Fills one skill panel of a card's detail screen for the selected tab. SetUI maps the tab to a
 * pick-up skill type, used to get the icon, and to one of the card's three skill master models.
 * SetSkillUI then writes one of two sets of fields: the art fields read from the CardModel, or the
 * skill master's name, SP, attack range and description. The Quest and Gvg tabs show the
 * descriptionStatus object; GvgSupport hides it.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 卡牌技能界面
    /// </summary>
    public class GachaResultSkillDescriptionView : MonoBehaviour
    {
        /// <summary>
        /// 攻击范围文案
        /// </summary>
        private const string attackRangeStr = "攻擊範圍：{0}";

        /// <summary>
        /// 卡牌技能图片
        /// </summary>
        [SerializeField]
        private Image skillIconImage = null;

        /// <summary>
        /// 卡牌技能名称
        /// </summary>
        [SerializeField]
        private Text skillIconName = null;

        /// <summary>
        /// 卡牌技能SP消耗
        /// </summary>
        [SerializeField]
        private Text spAmountText = null;

        /// <summary>
        /// 攻击范围文本
        /// </summary>
        [SerializeField]
        private Text attackRangeText = null;

        /// <summary>
        /// 技能准备时间文本
        /// </summary>
        [SerializeField]
        private Text prepareTimeText = null;

        /// <summary>
        /// 技能放技能时间文本
        /// </summary>
        [SerializeField]
        private Text castTimeText = null;

        /// <summary>
        /// 技能描述文本
        /// </summary>
        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// Art面板
        /// </summary>
        [SerializeField]
        private GameObject artStatus = null;

        /// <summary>
        /// 卡牌属性
        /// </summary>
        [SerializeField]
        private GameObject cardStatus = null;

        /// <summary>
        /// 卡牌技能状态
        /// </summary>
        [SerializeField]
        private GameObject descriptionStatus = null;        

        /// <summary>
        /// 设置卡牌技能界面方法
        /// </summary>
        /// <param name="cardModel">卡牌资料类</param>
        /// <param name="skillType">卡牌技能tab</param>
        /// <param name="isArt">true为是Art</param>
        public void SetUI(CardModel cardModel, GachaResultCardDescriptionView.GachaResultCardSkillTab skillType, bool isArt = false)
        {
            // The cases compare integer values, so a value outside the three tabs reaches the
            // default branch, which only logs a warning and leaves the panel as it was.
            switch ((int)skillType)
            {
                case (int)GachaResultCardDescriptionView.GachaResultCardSkillTab.Quest:
                    // Quest is the only tab that passes isQuest true, which selects the Quest art
                    // fields when isArt is set.
                    this.SetSkillUI(cardModel.GetPickupSkillImage((int)CardDetailEventHandler.PickupCardSkillType.Quest), cardModel, cardModel.questSkillMstModel, isArt, true);
                    this.descriptionStatus.SetActive(true);
                    break;
                case (int)GachaResultCardDescriptionView.GachaResultCardSkillTab.Gvg:
                    // The Gvg tab draws on frontSkillMstModel and the GvgFront pick-up icon.
                    this.SetSkillUI(cardModel.GetPickupSkillImage((int)CardDetailEventHandler.PickupCardSkillType.GvgFront), cardModel, cardModel.frontSkillMstModel, isArt, false);
                    this.descriptionStatus.SetActive(true);
                    break;
                case (int)GachaResultCardDescriptionView.GachaResultCardSkillTab.GvgSupport:
                    // The support tab draws on autoSkillMstModel and the GvgAuto pick-up icon.
                    this.SetSkillUI(cardModel.GetPickupSkillImage((int)CardDetailEventHandler.PickupCardSkillType.GvgAuto), cardModel, cardModel.autoSkillMstModel, isArt, false);
                    // The support tab hides descriptionStatus, unlike the other two tabs.
                    this.descriptionStatus.SetActive(false);
                    break;

                default:
                    UnityEngine.Debug.LogWarning("不明なスキルタイプ：" + skillType.ToString());
                    break;
            }
        }

        /// <summary>
        /// 设置卡牌技能界面
        /// </summary>
        /// <param name="skillIcon">技能图片</param>
        /// <param name="cardModel">卡牌资料类</param>
        /// <param name="skillMstModel">技能资料类</param>
        /// <param name="isArt">true为是Art</param>
        /// <param name="isQuest">true为是Quest</param>
        private void SetSkillUI(Sprite skillIcon, CardModel cardModel, Alice.Model.Skill.SkillMstModel skillMstModel, bool isArt, bool isQuest = false)
        {
            // The art branch never reads skillMstModel; every value comes from cardModel.
            if (isArt)
            {
                this.artStatus.SetActive(true);
                this.cardStatus.SetActive(false);

                // isQuest false selects the GvG values, so both Gvg tabs show GvG art data.
                this.prepareTimeText.text = isQuest == false ? cardModel.GvGArtLeadTime.ToString() : cardModel.QuestArtLeadTime.ToString();
                this.castTimeText.text = isQuest == false ? cardModel.GvGArtDuration.ToString() : cardModel.QuestArtDuration.ToString();
                this.skillIconImage.sprite = skillIcon;
                this.skillIconName.text = isQuest == false ? cardModel.GvGArtName : cardModel.QuestArtName;
                // GvG art SP uses "#,0" grouping, so 1200 becomes "1,200"; quest art SP uses the
                // default ToString text.
                this.spAmountText.text = isQuest == false ? cardModel.GvGArtSp.ToString("#,0") : cardModel.QuestArtSp.ToString();
                this.descriptionText.text = isQuest == false ? cardModel.GvGArtDescription : cardModel.QuestArtDescription;
            }
            else
            {
                // The non-art branch takes its values from the passed skill master and leaves the
                // prepare and cast time texts as they were.
                this.skillIconName.text = skillMstModel.Name;
                this.spAmountText.text = skillMstModel.Sp.ToString("#,0");
                this.skillIconImage.sprite = skillIcon;

                this.artStatus.SetActive(false);
                this.cardStatus.SetActive(true);
                // attackRangeText is written only here, with the skill's type label as the range.
                this.attackRangeText.text = string.Format(attackRangeStr, skillMstModel.TypeLabel);
                this.descriptionText.text = skillMstModel.Description;
            }
        }
    }
}

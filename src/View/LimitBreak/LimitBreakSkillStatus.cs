/*
 * Chooses which LimitBreakCardSkillDetailParts entry to call, based on the card type and on
 * whether a pre limit break log exists. Weapon cards pass quest, front and auto skill data from
 * the card model, plus after levels from the log when one is present. The front skill fills the
 * colosseum section and the auto skill fills the colosseum support section. Protector cards always
 * use the single level view, and art cards show no skill text in either case.
 */
using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.LimitBreak
{
    /// <summary>
    /// 限界突破画面のスキル：素材未選択なら現在の最大レベル、選択済みなら突破前→突破後
    /// </summary>
    public class LimitBreakSkillStatus : MonoBehaviour
    {
        [SerializeField]
        private LimitBreakCardSkillDetailParts limitBreakCardSkillDetailParts;

        public void Initialize(CardModel baseCardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel)
        {
            // Card types without a case here leave the skill area untouched.
            switch (baseCardModel.CardType)
            {
                case CardType.Weapon:
                    if (cardPreLimitBreakLogDataModel == null)
                    {
                        // AutoSkillMstId is passed through so the parts can hide the support
                        // section when it is 0.
                        limitBreakCardSkillDetailParts.SetWeaponSkillDetailView(
                            baseCardModel.QuestSkillName, baseCardModel.QuestSkillMaxLevel, baseCardModel.QuestSkillDescription,
                            baseCardModel.FrontSkillName, baseCardModel.FrontSkillMaxLevel, baseCardModel.FrontSkillDescription,
                            baseCardModel.AutoSkillName, baseCardModel.AutoSkillMaxLevel, baseCardModel.AutoSkillDescription, baseCardModel.AutoSkillMstId);
                    }
                    else
                    {
                        // Current levels come from the card model and after levels come from the
                        // log.
                        limitBreakCardSkillDetailParts.SetAfterWeaponSkillDetailView(
                            baseCardModel.QuestSkillName, baseCardModel.QuestSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterQuestSkillMaxLevel, baseCardModel.QuestSkillDescription,
                            baseCardModel.FrontSkillName, baseCardModel.FrontSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterFrontSkillMaxLevel, baseCardModel.FrontSkillDescription,
                            baseCardModel.AutoSkillName, baseCardModel.AutoSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterAutoSkillMaxLevel, baseCardModel.AutoSkillDescription, baseCardModel.AutoSkillMstId);
                    }
                    break;
                case CardType.Protector:
                    // There is no log branch here, so the protector section shows the current max
                    // level whether or not material is selected.
                    limitBreakCardSkillDetailParts.SetProtectorSkillDetailView(baseCardModel.ProtectorSkillName, baseCardModel.ProtectorSkillMaxLevel, baseCardModel.ProtectorSkillDescription);
                    break;
                case CardType.Art:
                    if (cardPreLimitBreakLogDataModel == null)
                    {
                        limitBreakCardSkillDetailParts.SetArtSkillDetailView();
                    }
                    else
                    {
                        limitBreakCardSkillDetailParts.SetAfterArtSkillDetailView();
                    }
                    break;
            }
        }
    }
}

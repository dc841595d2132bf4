/*
 * Picks the status layout from whether a pre limit break log exists. Without a log, the card's
 * current maxima are shown. With a log, each stat is shown as its current value and the after
 * value from the log. Protector cards then also have their attack rows hidden.
 */
using Alice.Model.Card;
using UnityEngine;

namespace Alice.View.LimitBreak
{
    /// <summary>
    /// 限界突破画面のステータス：素材未選択なら現在の最大値、選択済みなら突破前→突破後
    /// </summary>
    public class LimitBreakCardStatus : MonoBehaviour
    {
        [SerializeField]
        private LimitBreakStatusParts limitBreakStatusParts;

        public void Initialize(CardModel baseCardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel)
        {
            // A null log means no material is selected yet.
            if (cardPreLimitBreakLogDataModel == null)
            {
                limitBreakStatusParts.SetLimitBreakStatusView(baseCardModel.MaxLevel, baseCardModel.MaxAttack, baseCardModel.MaxDefence, baseCardModel.MaxMagicAttack, baseCardModel.MaxMagicDefence);
            }
            else
            {
                limitBreakStatusParts.SetAfterLimitBreakStatusView(baseCardModel.MaxLevel, baseCardModel.MaxAttack, baseCardModel.MaxDefence, baseCardModel.MaxMagicAttack, baseCardModel.MaxMagicDefence,
                    cardPreLimitBreakLogDataModel.AfterMaxLevel, cardPreLimitBreakLogDataModel.AfterMaxAttack, cardPreLimitBreakLogDataModel.AfterMaxDefence, cardPreLimitBreakLogDataModel.AfterMaxMagicAttack, cardPreLimitBreakLogDataModel.AfterMaxMagicDefence);
            }
            // This runs after either branch, so the protector rows are hidden in both layouts.
            if (baseCardModel.CardType == CardType.Protector)
            {
                limitBreakStatusParts.SetLimitBreakStatusProtecterView();
            }
        }
    }
}

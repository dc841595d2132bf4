/*
 * Fills the limit-break material panel. The gold cost goes to both cost views, up to four material
 * cards go into CardView slots, and their summed medals go to both medal views.
 * MaterialEffectAnimation, called later, starts the material animation on every slot.
 */
using Alice.View.Card;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.LimitBreak
{
    public class LimitBreakMaterial : MonoBehaviour
    {

        /// <summary>
        /// 消費金額
        /// </summary>
        [SerializeField]
        [Header("消費金額")]
        private CostMoneyValue costMoneyValue;

        /// <summary>
        /// 消費金額
        /// </summary>
        [SerializeField]
        private AfterCostMoneyValue afterCostMoneyValue;

        /// <summary>
        /// 獲得メダル
        /// </summary>
        [SerializeField]
        [Header("獲得メダル")]
        private MedalValue medalValue;

        /// <summary>
        /// 獲得メダル飛び
        /// </summary>
        [SerializeField]
        private AfterMedalValue afterMedalValue;

        /// <summary>
        /// Needs at least four entries, because Initialize indexes slots 0 to 3.
        /// </summary>
        [SerializeField]
        private CardView[] cardPartsList;

        public void Initialize(int costGold, List<Model.Card.CardModel> cardModelList, Model.Card.CardModel baseCardModel)
        {
            costMoneyValue.SetMoneyValueView(costGold);
            afterCostMoneyValue.SetAfterMoneyValueView(costGold);

            int getMedal = 0;
            for (int i = 0; i < 4; i++)
            {
                // Open slots are 4 minus the base card's LimitBreakCount; e.g. a count of 1 opens
                // slots 0 to 2, and slot 3 gets null without being activated here. Materials
                // beyond the open slots are ignored.
                if (i < 4 - baseCardModel.LimitBreakCount)
                {
                    cardPartsList[i].gameObject.SetActive(true);
                    // Open slots past the end of cardModelList receive null and add no medals;
                    // e.g. two materials worth 3 and 5 medals give 8.
                    Model.Card.CardModel cardModel = i >= cardModelList.Count ? null : cardModelList[i];
                    if (cardModel != null)
                    {
                        getMedal += cardModel.MedalCount;
                    }
                    cardPartsList[i].InitializeLimitBreakTopMaterial(cardModel);
                }
                else
                {
                    cardPartsList[i].InitializeLimitBreakTopMaterial(null);
                }
            }
            medalValue.SetMedalValueView(getMedal);
            afterMedalValue.SetMedalValueView(getMedal);
        }
        public void MaterialEffectAnimation()
        {
            // Runs on all four slots, closed ones included.
            foreach(CardView view in cardPartsList)
            {
                view.StartMaterialAnimation();
            }
        }
    }
}

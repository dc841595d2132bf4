/*
 * Writes a deck's summary numbers into Text fields, all read from the model's deckDataRecord.
 * These are the counts of fire, water and wind cards, total attack, total defence, cards in the
 * deck out of 20, and total cost. Initialize overwrites every field it touches on each call, so
 * calling it again refreshes the display.
 */
using Alice.Model.Deck;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    public class DeckStatusParts : MonoBehaviour
    {
        [SerializeField]
        private Text deckFireCardCountValueText = null;

        [SerializeField]
        private Text deckWaterCardCountValueText = null;

        [SerializeField]
        private Text deckWindCardCountValueText = null;

        [SerializeField]
        private Text deckTotalAttackCountValueText = null;

        [SerializeField]
        private Text deckTotalDefenceCountValueText = null;

        [SerializeField]
        private Text deckSetCountValueText = null;

        [SerializeField]
        private Text deckTotalCostValueText = null;

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="deckModel"> デッキ情報 </param>
        public void Initialize(DeckModel deckModel)
        {
            // Both checks are needed because the record is reached through the model; with either
            // missing the panel shows zeros instead of throwing.
            if (deckModel == null || deckModel.deckDataRecord == null)
            {
                deckFireCardCountValueText.text = 0.ToString();
                deckWaterCardCountValueText.text = 0.ToString();
                deckWindCardCountValueText.text = 0.ToString();
                deckTotalAttackCountValueText.text = 0.ToString();
                deckTotalDefenceCountValueText.text = 0.ToString();
                
                // These two Text fields are null-checked while the five above are not. This
                // component therefore still works on a layout that leaves these two unassigned,
                // but the other five must always be set.
                if (deckSetCountValueText != null)
                {
                    deckSetCountValueText.text = "0/20";
                }

                if (deckTotalCostValueText != null)
                {
                    deckTotalCostValueText.text = 0.ToString();
                }

                return;
            }

            deckFireCardCountValueText.text = deckModel.deckDataRecord.fireCardNum.ToString();
            deckWaterCardCountValueText.text = deckModel.deckDataRecord.waterCardNum.ToString();
            deckWindCardCountValueText.text = deckModel.deckDataRecord.windCardNum.ToString();
            deckTotalAttackCountValueText.text = deckModel.deckDataRecord.totalAttack.ToString();
            deckTotalDefenceCountValueText.text = deckModel.deckDataRecord.totalDefence.ToString();
            
            if (deckSetCountValueText != null)
            {
                // The "/20" is fixed text rather than a value from the record, so a deckCardNum of
                // 12 shows as "12/20".
                deckSetCountValueText.text = deckModel.deckDataRecord.deckCardNum + "/20";
            }

            if (deckTotalCostValueText != null)
            {
                deckTotalCostValueText.text = deckModel.deckDataRecord.totalDeckCost.ToString();
            }
        }
    }
}

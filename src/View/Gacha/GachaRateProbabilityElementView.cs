/*
 * Fills one cell of the rarity probability grid. It shows the CardRarity name, the rate truncated
 * to three decimals with a percent sign, and objectNum after an opening parenthesis.
 */
using Alice.Data.Gacha;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaRateProbabilityElementView : MonoBehaviour
    {
        const string rateStr = "{0}%";
        const string numStr = "({0}";

        [SerializeField]
        Text rarityText = null;

        [SerializeField]
        Text rateText = null;

        [SerializeField]
        Text numText = null;

        public void SetUI(GachaRarityRateDataRecord record)
        {
            // The raw rarity number is cast to CardRarity, so the enum member's name is shown.
            rarityText.text = ((CardRarity)record.rarity).ToString();
            rateText.text = string.Format(rateStr, GachaRateDetailPopupView.TruncateRarity(record.displayRate));
            numText.text = string.Format(numStr, record.objectNum);
        }
    }
}

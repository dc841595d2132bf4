using Alice.Data.CardMerge;
using Aries.Common;

using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.Config
{
    public class CardRarityConfigModelFactory : AriesSingleton<CardRarityConfigModelFactory>
    {
        /// <summary>
        /// カードレアリティのモデルを作成する
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="cardRarityValue">Card rarity value.</param>
        public CardRarityConfigModel Create(CardRarityValue cardRarityValue)
        {
            // A new model for each value; a null entry is wrapped as is.
            return new CardRarityConfigModel(cardRarityValue);
        }

        /// <summary>
        /// カードレアリティのモデルのリストを作成する
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="cardRarityConfigValue">Card rarity config value.</param>
        public List<CardRarityConfigModel> Create(CardRarityConfigValue cardRarityConfigValue)
        {
            // Keeps the order of the stored array; a null rarity array throws here.
            return
                (from value in cardRarityConfigValue.rarity
                 select Create(value)
                ).ToList();
        }
    }
}

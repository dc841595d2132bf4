/*
 * Singleton factory that wraps a CardMergeConfigValue in a new CardMergeConfigModel.
 */
using Alice.Data.CardMerge;
using Aries.Common;


namespace Alice.Model.Config
{
    public class CardMergeConfigModelFactory : AriesSingleton<CardMergeConfigModelFactory>
    {
        public CardMergeConfigModel Create(CardMergeConfigValue cardMergeConfigValue)
        {
            return new CardMergeConfigModel(cardMergeConfigValue);
        }
    }
}

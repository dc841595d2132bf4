/*
 * Singleton factory that wraps a CardLevelupExpConfigValue in a new CardLevelupExpConfigModel.
 */
using Alice.Data.CardMerge;
using Aries.Common;


namespace Alice.Model.Config
{
    public class CardLevelupExpConfigModelFactory : AriesSingleton<CardLevelupExpConfigModelFactory>
    {
        public CardLevelupExpConfigModel Create(CardLevelupExpConfigValue cardLevelupExpConfigValue)
        {
            return new CardLevelupExpConfigModel(cardLevelupExpConfigValue);
        }
    }
}

/*
 * Read-only wrapper over a CardLevelupExpConfigValue. LevelupExp hands back the stored array
 * itself, so changes to its elements change the stored value.
 */
using Alice.Data.CardMerge;

namespace Alice.Model.Config
{
    public class CardLevelupExpConfigModel
    {
        private CardLevelupExpConfigValue cardLevelupExpConfigValue;

        public CardLevelupExpConfigModel(CardLevelupExpConfigValue cardLevelupExpConfigValue)
        {
            this.cardLevelupExpConfigValue = cardLevelupExpConfigValue;
        }

        public int[] LevelupExp
        {
            get { return this.cardLevelupExpConfigValue.levelupExp; }
        }
    }
}

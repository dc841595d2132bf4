/*
 * Exposes the card merge settings from a CardMergeConfigValue as read-only properties. Each one
 * returns its matching field unchanged. The model keeps a reference to that value, so later
 * changes to it show up through these properties.
 */
using Alice.Data.CardMerge;

namespace Alice.Model.Config
{
    public class CardMergeConfigModel
    {
        private CardMergeConfigValue cardMergeConfigValue;

        public CardMergeConfigModel(CardMergeConfigValue cardMergeConfigValue)
        {
            this.cardMergeConfigValue = cardMergeConfigValue;
        }

        /// <summary>
        /// None of these getters check ranges or round. Values come back exactly as they are
        /// stored.
        /// </summary>
        public float SameAttr
        {
            get { return this.cardMergeConfigValue.sameAttr; }
        }


        public float SameName
        {
            get { return this.cardMergeConfigValue.sameName; }
        }

        public float LimitBreakBonus
        {
            get { return this.cardMergeConfigValue.limitBreakBonus; }
        }

        public float EvolBonus
        {
            get { return this.cardMergeConfigValue.evolBonus; }
        }

        public int CopllectMaxRarity
        {
            get { return this.cardMergeConfigValue.copllectMaxRarity; }
        }

        public float GreatSuccessBonus
        {
            get { return this.cardMergeConfigValue.greatSuccessBonus; }
        }

        public int GreatSuccessBonusRate
        {
            get { return this.cardMergeConfigValue.greatSuccessBonusRate; }
        }
    }
}

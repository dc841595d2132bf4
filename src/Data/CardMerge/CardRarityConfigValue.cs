using System;


using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
    /// <summary>
    /// カードレアリティデータを扱うクラス
    /// </summary>
    [Serializable]
    public class CardRarityConfigValue : StoredValueBase
    {
        /// <summary>
        /// レアリティー.
        /// </summary>
        public CardRarityValue[] rarity;
    }
}

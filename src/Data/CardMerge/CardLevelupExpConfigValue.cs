/*
 * Serializable stored value that carries the card level-up experience table as a plain integer
 * array.
 */
using System;


using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
    /// <summary>
    /// Card LevelUpExpConfigデータを扱うクラス
    /// </summary>
    [Serializable]
    public class CardLevelupExpConfigValue : StoredValueBase
    {
        public int[] levelupExp;
    }
}

namespace Alice.Model.Card
{
    /// <summary>
    /// ソートの各方法
    /// </summary>
    public enum CardSortingType
    {
        /// <summary>
        /// These values start at 1, while CharacterSortingType starts at 0.
        /// </summary>
        AvailableTime = 1,      // 入手時間

        Level = 2,              // レベル

        Rarity = 3,             // レアリティ

        Attack = 4,             // 物理攻撃

        MagicAttack = 5,        // 魔法攻撃

        DeckCost = 6,           // デッキコスト

        Defence = 7,            // 物理防御

        MagicDefence = 8,       // 魔法防御

        Release = 9             // リリース順
    }
}

namespace Alice.Model.Character
{
    /// <summary>
    /// ソートの各方法
    /// </summary>
    public enum CharacterSortingType
    {
        /// <summary>
        /// These values start at 0, unlike CardSortingType.
        /// </summary>
        AvailableTime = 0,      // 入手時間
        Rarity = 1,             // レアリティ
        Cost = 2,               // コスト
        Attack = 3,             // 攻撃
        Defence = 4,            // 防御
        Level = 5,              // レベル
        Release = 6             // 追加順
    }
}

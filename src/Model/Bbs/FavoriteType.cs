namespace Alice.Model.Bbs
{
    /// <summary>
    /// おきにいり地位を示す列挙体
    /// </summary>
    public enum FavoriteType
    {
        /// <summary>
        /// None (0) means the member is not a favorite.
        /// </summary>
        None = 0,       // おきにいりなし
        God = 1,        // 最推し
        Second = 2,     // 第２推し
        Third = 3,      // 第３推し
    }
}

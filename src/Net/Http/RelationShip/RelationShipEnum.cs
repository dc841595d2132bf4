namespace Alice.Net.Http.RelationShip
{
    /// <summary>
    /// Same member order as RelationShipStatusEnum, so both map to the same integer values as long
    /// as neither is reordered.
    /// </summary>
    public enum RelationShipEnum
    {
        /// <summary> フォロー </summary>
        FOLLOW,
        /// <summary> フォローされる </summary>
        FOLLOWED,
        /// <summary> フレンド </summary>
        FRIEND,
        /// <summary> ブロック </summary>
        BLOCK,
        /// <summary> なし </summary>
        NONE,
    }
}

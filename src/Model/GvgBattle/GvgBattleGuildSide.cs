namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルド識別enum
    /// </summary>
    public enum GvgBattleGuildSide
    {
        /// <summary>
        /// 左
        /// </summary>
        Lhs = 1,//Left Hand Side
        /// <summary>
        /// 右
        /// </summary>
        Rhs = 2,//Right Hand Side
    }
}

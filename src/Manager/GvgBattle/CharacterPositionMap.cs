namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// 場の位置識別enum
    /// </summary>
    public enum CharacterPositionMap
    {
        /// <summary>
        /// The numeric values may be used as indexes, so keep them as they are.
        /// </summary>
        None = -1,          //位置なし
        NormalFront = 0,    //通常前
        NormalBack = 1,     //通常後
        Recovery = 2,       //回復
    }
}

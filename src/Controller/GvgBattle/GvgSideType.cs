namespace Alice.Controller.GvgBattle
{
    /// <summary>
    ///     ギルドのサイドの定義
    /// </summary>
    public enum GvgSideType
    {
        /// <summary> 右側 </summary>
        Right = 0,
        /// <summary> 左側 </summary>
        Left = 1,
    }
}

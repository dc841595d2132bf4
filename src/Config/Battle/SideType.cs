namespace Alice.Config.Battle
{
    /// <summary>
    /// キャラクターのサイドの定義
    /// </summary>
    public enum SideType
    {
        /// <summary> 左 </summary>
        Lhs = 1,
        /// <summary> 右 </summary>
        Rhs = 2
    }
}

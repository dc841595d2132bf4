namespace Alice.Data.GvgBattle
{
    /// <summary>
    /// 必殺技のアクションを制御するフラグ
    /// </summary>
    public enum UltimateArtActionFlag
    {
        /// <summary>
        /// 必殺技予約中
        /// </summary>
        Prepare = 1,

        /// <summary>
        /// 必殺技発動中
        /// </summary>
        Execute,
    }
}

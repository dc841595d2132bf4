namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// GvgEvent決戦勝敗enum
    /// </summary>
    public enum GvgEventMainbattleResultType
    {
        /// <summary>
        /// 勝利
        /// </summary>
        Win = 1,
        /// <summary>
        /// 敗北
        /// </summary>
        Lose = 2
    }
}

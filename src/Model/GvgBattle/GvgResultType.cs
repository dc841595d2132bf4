namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// 勝敗区分
    /// </summary>
    public enum GvgResultType
    {
        /// <summary>
        /// 0.未完了
        /// </summary>
        none = 0,

        /// <summary>
        /// 1.勝利
        /// </summary>
        win = 1,

        /// <summary>
        /// 2.敗北
        /// </summary>
        lose = 2,

        /// <summary>
        /// 3.引き分け
        /// </summary>
        draw = 3,
    }
}

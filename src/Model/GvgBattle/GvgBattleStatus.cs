namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// gvgイベントの開催状況enum
    /// </summary>
    public enum GvgBattleStatus
    {
        /// <summary>
        /// 1.開催期間前
        /// </summary>
        notOpen = 1,

        /// <summary>
        /// 2.マッチング中
        /// </summary>
        matching = 2,

        /// <summary>
        /// 3.開催中
        /// </summary>
        open = 3,

        /// <summary>
        /// 4.開催期間だがマッチング無し
        /// </summary>
        openButNotMatching = 4,

        /// <summary>
        /// 5.開催期間だがユーザ無しでマッチング不可
        /// </summary>
        userNoMatching = 5,
    }
}

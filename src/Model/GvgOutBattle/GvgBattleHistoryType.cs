namespace Alice.Model.GvgOutBattle
{
    /// <summary>
    /// 履歴一覧タイプ
    /// </summary>
    public enum GvgBattleHistoryType
    {
        /// <summary>
        /// 全体一覧
        /// </summary>
        all,

        /// <summary>
        /// 自分
        /// </summary>
        self,

        /// <summary>
        /// 自軍ギルド
        /// </summary>
        selfGuild,

        /// <summary>
        /// 対戦ギルド
        /// </summary>
        enemyGuild,

        /// <summary>
        /// アート
        /// </summary>
        art
    }
}

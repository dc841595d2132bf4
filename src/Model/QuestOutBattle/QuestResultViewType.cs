namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// 表示するリザルトのタイプ
    /// </summary>
    public enum QuestResultViewType
    {
        /// <summary>
        /// 値なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 敵報酬
        /// </summary>
        EnemyReward = 1,
        /// <summary>
        /// ラウンド報酬
        /// </summary>
        RoundReward = 2,
        /// <summary>
        /// フレンド一覧
        /// </summary>
        FriendList = 3,
    }
}

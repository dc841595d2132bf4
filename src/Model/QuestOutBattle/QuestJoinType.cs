namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエスト一緒に遊ぶタイプ
    /// </summary>
    public enum QuestJoinType
    {
        /// <summary>
        /// 通常クエスト
        /// </summary>
        Normal = 0,
        /// <summary>
        /// イベントクエスト
        /// </summary>
        Event = 1,
        /// <summary>
        /// 一緒に遊ぶ
        /// </summary>
        Join = 2
    }
}

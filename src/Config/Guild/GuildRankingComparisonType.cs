namespace Alice.Config.Guild
{
    /// <summary>
    /// 順位表の前回との比較状態
    /// </summary>
    public enum GuildRankingComparisonType
    {
        /// <summary> 比較対象データなし </summary>
        NoData,
        /// <summary> 昇順 </summary>
        Up,
        /// <summary> 同順 </summary>
        Even,
        /// <summary> 降順 </summary>
        Down,
    }
}

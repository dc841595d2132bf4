namespace Alice.Model.GvgReward
{
    /// <summary>
    /// gvg報酬のランク指定. Guild ranks themselves are GuildRankType (D = 0 to SS = 5); ALL marks a
    /// reward given at every rank. Its value is not in the source: 99 is a guess.
    /// </summary>
    public enum GvgRewardRankType
    {
        /// <summary>
        /// 全ランク共通
        /// </summary>
        ALL = 99,
    }
}

namespace Alice.Controller.GvgEvent
{
    /// <summary>
    /// - 公会ランキング画面状態管理
    /// </summary>
    public enum GvgEventRankingTypeEnum
    {
        /// <summary> 公会ランキングTOP10 </summary>
        Top,
        /// <summary> 自身の公会ランキング </summary>
        Self,
    }
}

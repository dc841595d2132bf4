namespace Alice.Controller.GvgEvent
{
    /// <summary>
    /// - 公会ランキング画面状態管理
    /// </summary>
    public enum GvgEventTitleType
    {
        /// <summary> 総合結果報酬 </summary>
        Total,
        /// <summary> 日程結果報酬 </summary>
        Time,
    }
}

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// イベントのクエストタイプ
    /// </summary>
    public enum QuestEventType
    {
        /// <summary>
        /// 存在していない
        /// </summary>
        None = 0,
        /// <summary>
        /// デイリー
        /// </summary>
        Daily = 1,
        /// <summary>
        /// 期間限定
        /// </summary>
        Period = 2,
        /// <summary>
        /// 曜日限定
        /// </summary>
        DayOfTheWeek = 3,
    }
}

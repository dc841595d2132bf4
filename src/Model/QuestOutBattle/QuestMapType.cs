namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// マップ種別
    /// </summary>
    public enum QuestMapType
    {
        /// <summary>
        /// 通常マップ
        /// </summary>
        Normal = 0,

        /// <summary>
        /// イベントマップ
        /// </summary>
        Event = 1,

        /// <summary>
        /// テストマップ
        /// </summary>
        Test = 9,
    }
}

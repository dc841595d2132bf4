namespace Alice.Model.NavigatorTalk
{
    /// <summary>
    /// 会話の種別
    /// </summary>
    public enum NavigatorTalkType
    {
        /// <summary>
        /// 使用していない
        /// </summary>
        Mission = 1,

        /// <summary>
        /// メインクエスト終了後の会話
        /// </summary>
        MainQuestClear = 2,

        /// <summary>
        /// イベントクエスト終了後の会話
        /// </summary>
        EventQuestClear = 3,

        /// <summary>
        /// エリア間での会話
        /// </summary>
        EventQuestArea = 4,

        /// <summary>
        /// 使用していない
        /// </summary>
        LoginBonus = 5,

        /// <summary>
        /// ローディング画面でのTips
        /// </summary>
        Loading = 6
    }
}

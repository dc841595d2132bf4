namespace Alice.Model.NavigatorTalk
{
    /// <summary>
    /// 会話を読み込む際の取得区分
    /// </summary>
    public enum NavigatorTalkLoadingValue
    {
        /// <summary>
        /// loopが1回目
        /// </summary>
        Before = 1,
        /// <summary>
        /// loopが2回以降
        /// </summary>
        Loop = 2,
        /// <summary>
        /// 次のnavi
        /// </summary>
        After = 3
    }
}

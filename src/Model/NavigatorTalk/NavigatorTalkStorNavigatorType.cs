namespace Alice.Model.NavigatorTalk
{
    /// <summary>
    /// 会話を表示するナビゲーター
    /// </summary>
    public enum NavigatorTalkStorNavigatorType
    {
        /// <summary>
        /// ギジン
        /// </summary>
        Gisinn = 1,
        /// <summary>
        ///アンキ
        /// </summary>
        Annki = 2,
        /// <summary>
        /// FAQ
        /// </summary>
        Faq = 3
    }
}

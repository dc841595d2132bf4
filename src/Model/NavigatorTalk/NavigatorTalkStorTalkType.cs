namespace Alice.Model.NavigatorTalk
{
    /// <summary>
    /// 実行する会話タイプ
    /// </summary>
    public enum NavigatorTalkStorTalkType
    {
        /// <summary>
        /// 通常の会話
        /// </summary>
        Normal = 1,

        //普通の表情変更を用いた会話
        Faq = 2,

        //ナビゲーターの吹き出しの無い会話
        FaqAnswer = 3,

        /// <summary>
        /// 使われていない
        /// </summary>
        MotionOnly = 4,

        /// <summary>
        /// 使われていない
        /// </summary>
        MotionTalk = 5
    }
}

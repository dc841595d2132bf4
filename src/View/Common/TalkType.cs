namespace Alice.View.Common
{
    /// <summary>
    /// 会話種別 (the talk type values of the talk story master)
    /// </summary>
    public enum TalkType
    {
        Normal = 1,                 // 通常テキスト
        FAQQuestion = 2,            // FAQの質問
        FAQChoice = 3,              // FAQの選択肢・回答
        NaviStay = 4,               // モーションのみ
        NaviStayExcludeTalkObj = 5, // モーションと会話
    }
}

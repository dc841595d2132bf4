namespace Alice.View.Common
{
    /// <summary>
    /// ナビゲーターのモーション (the values of TalkMotion that the talk animator takes)
    /// </summary>
    public enum NavigatorMotion
    {
        TALK_IDLE = 1,  // アイドル
        FACE_VOICE = 2, // 会話
        LAUGH = 3,      // 笑顔
        SAD = 4,        // 悲しみ
        SURPRISE = 5,   // 驚き
    }
}

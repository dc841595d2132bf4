namespace Alice.Controller.Common
{
    // 会話モーション種別
    public enum TalkMotion
    {
        /// <summary>
        /// Starts at 1, so default(TalkMotion) is not a valid motion.
        /// </summary>
        Idle        = 1, // アイドル
        Talk        = 2, // 会話
        Laugh       = 3, // 笑顔
        Sad         = 4, // 悲しみ
        Surprise    = 5, // 驚き
        Appear      = 6, // 登場
    }
}

namespace Alice.Controller.Common
{
    // 会話イベント
    public enum TalkEvent
    {
        /// <summary>
        /// None is the default and means that no special dialogue is triggered.
        /// </summary>
        None            = 0, // 通常状態
        FirstAppear     = 1, // 初登場
        NameInput       = 2, // プレイヤー名決定時
        ReadyToStart    = 3, // スタートボタン誘導時
        Understand      = 4, // お約束理解時
    }
}

namespace Alice.View.Chat
{
    /// <summary>
    /// Message is 0, the default.
    /// </summary>
    public enum MessageType
    {
        /// <summary> 通常メッセージ </summary>
        Message,

        /// <summary> 定型文 </summary>
        Fixed,

        /// <summary> スタンプ </summary>
        Stamp,
    }
}

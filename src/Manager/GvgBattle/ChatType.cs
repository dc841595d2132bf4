namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// GVGバトル中チャットの種類. Values follow Alice.View.Chat.MessageType (Message 0, Fixed 1,
    /// Stamp 2).
    /// </summary>
    public enum ChatType
    {
        /// <summary> テキスト </summary>
        TextChat = 0,

        /// <summary> 定型文 </summary>
        MultiTextChat = 1,

        /// <summary> スタンプ </summary>
        StampChat = 2,
    }
}

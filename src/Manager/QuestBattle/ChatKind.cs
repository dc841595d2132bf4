namespace Alice.Manager.QuestBattle
{
    /// <summary>
    /// バトル中チャットの種類. Values follow Alice.View.Chat.MessageType (Message 0, Fixed 1,
    /// Stamp 2): a comment is a typed message, a cheer message a fixed one.
    /// </summary>
    public enum ChatKind
    {
        /// <summary> コメント </summary>
        Comment = 0,

        /// <summary> 応援メッセージ（定型文） </summary>
        CheerMessage = 1,

        /// <summary> スタンプ </summary>
        Stamp = 2,
    }
}

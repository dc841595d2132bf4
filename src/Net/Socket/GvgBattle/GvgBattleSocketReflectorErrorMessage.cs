namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// Reflectorからのエラー一覧
    /// </summary>
    public enum GvgBattleSocketReflectorErrorMessage
    {
        /// <summary> 入室してないルームに対しての操作（＝ルームに入ってない自分がIDを指定して呼び出す） </summary>
        E_NOT_JOINED_ROOM,

        /// <summary> リクエストのjsonが不正 </summary>
        E_INVALID_MESSAGE_FORMAT,
    }
}

namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// 共有ストレージイベント一覧
    /// </summary>
    public enum GvgBattleSocketSharedStorageEvent
    {
        /// <summary> 各プレイヤーからの共有情報 </summary>
        SharedFromUser,
    }
}

namespace Alice.Net.Socket.QuestBattle
{
    /// <summary>
    /// 共有ストレージイベント一覧
    /// </summary>
    public enum QuestBattleSocketSharedStorageEvent
    {
        /// <summary> 各プレイヤーからの共有情報 </summary>
        SharedFromUser,
    }
}

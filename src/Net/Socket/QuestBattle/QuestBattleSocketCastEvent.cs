namespace Alice.Net.Socket.QuestBattle
{
    /// <summary>
    /// QuestBattleSocket内　Cast発行イベント（セッティングイベント）
    /// </summary>
    public enum QuestBattleSocketCastEvent
    {
        /// <summary>
        /// Sole member, value 0.
        /// </summary>
        Dummy,
    }
}

namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// GvgBattleSocket内　Cast発行イベント（セッティングイベント）
    /// </summary>
    public enum GvgBattleSocketCastEvent
    {
        /// <summary>
        /// Sole member, value 0.
        /// </summary>
        Dummy,
    }
}

namespace Alice.Data.QuestBattle
{
    /// <summary>
    /// クエスト参戦モード
    /// </summary>
    public enum ParticipatingMode
    {
        /// <summary>
        /// 支援　OFF
        /// </summary>
        Off = 0,

        /// <summary>
        /// 支援　ON
        /// </summary>
        On,
    }
}

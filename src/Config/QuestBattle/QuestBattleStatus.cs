namespace Alice.Config.QuestBattle
{
    /// <summary>
    /// クエストバトルの状態
    /// </summary>
    public enum QuestBattleStatus
    {
        /// <summary>
        /// Values follow the order of progress through a battle, from initialization to the stage
        /// being finished.
        /// </summary>
        Create = 0,         // 初期化前
        InBattle = 1,       // バトル中
        WaveClear = 2,      // Waveクリア
        StageFinished = 3,  // クエストクリア
    }
}

namespace Alice.View.Header
{
    /// <summary> 現在の行動可能な状態  </summary>
    public enum CurrentGvgButtonStatus
    {
        /// <summary>
        /// none is 0, the default before any state is known.
        /// </summary>
        none,
        /// <summary> ギルドに所属していない </summary>
        guildNotAvailable,
        /// <summary> 参加できる </summary>
        normal,
        /// <summary> 待ち時間 </summary>
        waitTime,
        /// <summary> 戦闘中 </summary>
        inBattle,
    }
}

namespace Alice.Model.GvgOutBattle
{
    /// <summary>
    /// GVGバトル時のキャラクター配置順
    /// </summary>
    public enum partySequenceType
    {
        /// <summary>
        /// 前衛
        /// </summary>
        front = 1,
        /// <summary>
        /// 後衛
        /// </summary>
        back = 2,
    }
}

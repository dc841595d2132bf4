namespace Alice.Data.QuestBattle
{
    /// <summary>
    /// 部隊の並び順
    /// </summary>
    public enum PartySequenceMode
    {

        /// <summary>
        /// 表部隊
        /// </summary>
        Front = 1,

        /// <summary>
        /// 裏部隊
        /// </summary>
        Back,
    }
}

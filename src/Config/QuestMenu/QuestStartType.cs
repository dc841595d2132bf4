namespace Alice.Config.QuestMenu
{
    /// <summary>
    ///     クエストの開始種別
    /// </summary>
    public enum QuestStartType
    {
        /// <summary> 未定 </summary>
        None = 0,
        /// <summary> 出撃：親If </summary>
        CreateBattle = 1,
        /// <summary> 出撃：子If </summary>
        JoinBattle = 2,
        /// <summary> 出撃：切断からの通常復帰 </summary>
        RestartFromDisconnect = 3,
    }
}

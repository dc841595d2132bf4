namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// 状態
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// The numbers are the same as in QuestBattle.StatusType.
        /// </summary>
        Active = 1,     //可動
        SubActive = 2,  //加勢者
        Dead = 3,       //死亡
    }
}

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ロール
    /// </summary>
    public enum RoleType
    {
        /// <summary>
        /// The numbers are the same as in QuestBattle.RoleType.
        /// </summary>
        Attack = 1,   //攻撃
        Recovery = 2, //回復
        Support = 3,  //補助
    }
}

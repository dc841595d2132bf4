namespace Alice.Controller.GvgBattle
{
    public enum AttackMode
    {
        /// <summary>
        /// 自分で攻撃する（クリック）
        /// </summary>
        UserDriven,

        /// <summary>
        /// 自動攻撃（演出のみ）
        /// </summary>
        Auto
    }
}

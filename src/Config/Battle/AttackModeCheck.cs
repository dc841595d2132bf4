namespace Alice.Config.Battle
{
    /// <summary>
    ///     攻撃モード判定
    /// </summary>
    public enum AttackModeCheck
    {
        /// <summary> 通常 </summary>
        Normal = 0,
        /// <summary> 戦闘 </summary>
        Siege = 1,
    }
}

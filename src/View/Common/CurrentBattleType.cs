namespace Alice.View.Common
{
    /// <summary>
    /// 戦闘の状態
    /// </summary>
    public enum CurrentBattleType
    {
        /// <summary>
        /// None is 0 and the default; Gvg is 1 and Quest is 2 by implicit numbering.
        /// </summary>
        None = 0,

        /// <summary>GVG戦闘中</summary>
        Gvg,

        /// <summary>Quest戦闘中</summary>
        Quest
    }
}

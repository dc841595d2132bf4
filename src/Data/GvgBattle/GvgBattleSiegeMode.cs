/*
 * GVG battle siege modes start at 1, so a default value of 0 matches no member.
 */
namespace Alice.Data.GvgBattle
{
    /// <summary>
    /// GVGバトルの攻城モード
    /// </summary>
    public enum GvgBattleSiegeMode
    {
        Field = 1,
        Siege,
        Recovery,
        Transition,
    }
}

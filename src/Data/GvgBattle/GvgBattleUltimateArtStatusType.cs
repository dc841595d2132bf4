/*
 * DefaultIndex aliases OutTime (both 0), and PreEffect through InTime follow as 1 to 5.
 */
namespace Alice.Data.GvgBattle
{
    /// <summary>
    /// GVGバトルにおける必殺技の状態
    /// </summary>
    public enum GvgBattleUltimateArtStatusType
    {
        OutTime = 0,
        DefaultIndex = OutTime,
        PreEffect,
        PrePare,
        WaitExec,
        AttackEff,
        InTime,
    }
}

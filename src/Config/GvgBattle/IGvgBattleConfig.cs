/*
 * Supplies Gvg attack timing durations as floats and the crystal count needed for recovery.
 */
namespace Alice.Config.GvgBattle
{
    /// <summary>
    /// 公会戦のバトル用TodoスペックのConfig
    /// </summary>
    public interface IGvgBattleConfig
    {
        float SkillAttackActionDuration { get; }
        float NormalAttackActionDuration { get; }
        int CrystalCountToRecovery { get; }
    }
}

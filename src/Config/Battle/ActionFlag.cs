/*
 * Numbers battle action effects: damage, recovery and four stat buffs, starting at one.
 */
namespace Alice.Config.Battle
{
    /// <summary>
    /// バトル中のアクションフラグ
    /// </summary>
    public enum ActionFlag {
        Damage = 1,
        Recovery = 2,
        AttackBuff = 3,
        DefenceBuff = 4,
        MagicAttackBuff = 5,
        MagicDefenceBuff = 6,
    }
}

/*
 * Attack display kinds: blow, slash and magic, each near (odd value) or long range (even).
 */
namespace Alice.Config.Battle
{
    /// <summary>
    /// 攻撃エフェクトの表示種類
    /// </summary>
    public enum AttackEffect : int
    {
        NearBlow = 1,
        LongRangeBlow = 2,
        NearSlash = 3,
        LongRangeSlash = 4,
        NearMagic = 5,
        LongRangeMagic = 6,
    }
}

/*
 * Role filter with All at zero; CardRoleType instead splits support into buff and debuff.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// 役割
    /// </summary>
    public enum CardRefineRole
    {
        All = 0,
        Attack = 1,
        Recovery = 2,
        Support = 3
    }
}

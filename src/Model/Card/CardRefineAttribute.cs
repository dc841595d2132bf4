/*
 * Attribute filter, using CardAttribute's numbers but with All at zero.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み属性
    /// </summary>
    public enum CardRefineAttribute
    {
        All = 0,
        Fire = 1,
        Water = 2,
        Wind = 3
    }
}

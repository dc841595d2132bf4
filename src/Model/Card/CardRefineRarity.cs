/*
 * Rarity filter, matching CardRarity's numbers and adding All at zero.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// レアリティ
    /// </summary>
    public enum CardRefineRarity
    {
        All = 0,
        C = 1,
        B = 2,
        A = 3,
        S = 4,
        SS = 5,
        L = 6
    }
}

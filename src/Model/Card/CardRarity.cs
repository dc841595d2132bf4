/*
 * Card rarity from C at 1 to L at 6.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードのレアリティをenumにまとめたもの
    /// </summary>
    public enum CardRarity
    {
        C = 1,
        B = 2,
        A = 3,
        S = 4,
        SS = 5,
        L = 6
    }
}

/*
 * Which filter a setting applies to, numbered one to six.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用のType
    /// </summary>
    public enum CardRefineType
    {
        Attribute = 1,
        Weapon = 2,
        Protector = 3,
        Rarity = 4,
        Lock = 5,
        CardType = 6
    }
}

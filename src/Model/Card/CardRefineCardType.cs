/*
 * Card type filter with All at zero; values 1 to 6 match CardType, and 7 is named
 * SkillMergeMaterial here.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// カードのタイプ
    /// </summary>
    public enum CardRefineCardType
    {
        All = 0,
        Weapon = 1,
        Protector = 2,
        Art = 3,
        LimitBreakMaterial = 4,
        MergeMaterial = 5,
        SellMaterial = 6,
        SkillMergeMaterial = 7
    }
}

/*
 * Card page kinds numbered one to nine, so zero matches no page.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// 表示するページタイプの設定
    /// </summary>
    public enum CardPageType
    {
        Collection = 1,

        Sale = 2,

        MainDeck = 3,

        SubDeck = 4,

        MergeBase = 5,

        MergeMaterial = 6,

        LimitBreakBase = 7,

        LimitBreakMaterial = 8,

        EvolutionBase = 9
    }
}

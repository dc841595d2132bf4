/*
 * Protector filter: All at zero, parts at 21 to 24 as in CardDetailType.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// プロテクター
    /// </summary>
    public enum CardRefineProtector
    {
        All = 0,
        Head = 21,
        Breast = 22,
        Foot = 23,
        Arm = 24
    }
}

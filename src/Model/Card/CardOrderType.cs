/*
 * Sort direction for cards, with Ascending as zero.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// 昇順と降順を判別するEnum
    /// </summary>
    public enum CardOrderType
    {
        Ascending = 0,
        Descending = 1
    }
}

/*
 * Sort direction for characters, with Ascending as zero.
 */
namespace Alice.Model.Character
{
    /// <summary>
    /// 昇順と降順を判別するEnum
    /// </summary>
    public enum CharacterOrderType
    {
        Ascending = 0,
        Descending = 1
    }
}

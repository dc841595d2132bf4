/*
 * Filter by the initial syllable group of a name, with All at zero.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// 名前の頭文字
    /// </summary>
    public enum CardRefineConsonant
    {
        All = 0,
        A = 1,
        Ka = 2,
        Sa = 3,
        Ta = 4,
        Na = 5,
        Ha = 6,
        Ma = 7,
        Ya = 8
    }
}

/*
 * Age groups as numbers 0 to 3, with 0 when the age is not known.
 */
namespace Alice.View.Shop
{
    /// <summary>
    /// 年齢区分（決済SDKの年齢確認が返す番号）
    /// </summary>
    public enum AgeGroup
    {
        UNKNOWN = 0,
        UNDER_15 = 1,
        BETWEEN_15_AND_19 = 2,
        OVER_20 = 3,
    }
}

/*
 * Attribute matchup outcome as a signed int, negative for disadvantage and positive for advantage.
 */
namespace Alice.View.Character
{
    /// <summary>
    /// 属性チェック結果：有利＝1、Equal＝0、不利＝－1
    /// </summary>
    public enum PropertyCheckType
    {
        DISADVANTAGE = -1,
        NONE = 0,
        ADVANTAGE = 1,
    }
}

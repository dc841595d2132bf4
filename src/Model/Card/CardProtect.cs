/*
 * Card protection state, where None at -1 stands apart from UnProtected at zero.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// Protectのお気に入りステータスを表すenum
    /// </summary>
    public enum CardProtect
    {
        None = -1,

        UnProtected = 0,

        Protected = 1,
    }
}

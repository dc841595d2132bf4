/*
 * Center is 0, Left 1 and Right 2, whereas Direction sets Right to -1.
 */
namespace Alice.View.Character
{
    public enum Side
    {
        Center = 0,
        Left = 1,
        Right = 2,
    }
}

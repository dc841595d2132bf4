/*
 * Card element values: None is zero, and the three elements run one to three.
 */
namespace Alice.Model.Card
{
    public enum CardAttribute
    {
        None = 0,
        Fire = 1,
        Water = 2,
        Wind = 3
    }
}

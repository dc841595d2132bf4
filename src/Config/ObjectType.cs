/*
 * Object kinds by number; rare variants add 10 to their base kind, e.g. Item 1 and RareItem 11,
 * Card 2 and RareCard 12.
 */
namespace Alice.Config
{
    public enum ObjectType
    {
        Item = 1,
        RareItem = 11,
        Card = 2,
        RareCard = 12,
        CurrentCoin = 13,
        FreeCoin = 14,
        Money = 5,
        RoomItem = 6,
        RareRoomItem = 16,
        Pickup = 8,
        Character = 19,
        /// <summary> ユーザー称号 </summary>
        typeUserTitle = 101,
        /// <summary> ギルド称号 </summary>
        typeGuildTitle = 102,
    }
}

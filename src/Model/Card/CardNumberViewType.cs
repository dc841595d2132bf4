/*
 * Chooses which card number is shown, from Level at 1 up to All at 11; there is no zero value.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// カードの各種数値の表示を変えるためにあるEnum
    /// </summary>
    public enum CardNumberViewType
    {
        Level = 1,
        PhysicalAttack = 2,
        MagicalAttack = 3,
        Cost = 4,
        PhysicalDefence = 5,
        MagicalDefence = 6,
        QuestSkillLevel = 7,
        QuestSupportSkillLevel = 8,
        GvgSkillLevel = 9,
        GvgSupportSkillLevel = 10,
        All = 11
    }
}

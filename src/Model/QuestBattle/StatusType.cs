/*
 * Member states, with the same numbers as the GvgBattle StatusType.
 */
namespace Alice.Model.QuestBattle
{
    public enum StatusType
    {
        Active = 1,

        SubActive = 2,

        Dead = 3
    }
}

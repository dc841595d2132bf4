/*
 * Area states run 0 to 3, then jump to 9 for Disable.
 */
namespace Alice.Model.QuestOutBattle
{
    public enum QuestAreaStatus
    {
        None = 0,
        New = 1,
        Clear = 2,
        Complete = 3,
        Disable = 9
    }
}

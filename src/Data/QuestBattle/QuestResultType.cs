/*
 * Quest result values: Play 0, Win 1, Lose 2, Outtime 3.
 */
namespace Alice.Data.QuestBattle
{
    public enum QuestResultType
    {
        Play = 0,
        Win,
        Lose,
        Outtime,
    }
}

/*
 * Ranks D to SS map to 0 to 5; None is 99.
 */
namespace Alice.Config.Guild
{
    public enum GuildRankType
    {
        None = 99,
        D = 0,
        C = 1,
        B = 2,
        A = 3,
        S = 4,
        SS = 5,
    }
}

/*
 * Who may join a quest, from Disable at zero to SpecificFriend at five.
 */
namespace Alice.Model.QuestOutBattle
{
    public enum QuestJoinStatus
    {

        Disable = 0,
        Anyone = 1,
        GuildMemberAndFriend = 2,
        GuildMember = 3,
        Friend = 4,
        SpecificFriend = 5
    }
}

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド役職の種類
    /// </summary>
    public enum GuildMemberTypeEnum
    {
        GUILD_MEMBER_NORMAL = 0,    // 一般
        GUILD_MEMBER_LEADER = 1,    // リーダー
        GUILD_MEMBER_SUBLEADER = 2, // 副リーダー
    }
}

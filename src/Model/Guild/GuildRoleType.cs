namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドロールタイプ
    /// </summary>
    public enum GuildRoleType
    {
        //該当無し(書き換えられていたケースを含む)
        None = 0,
        //マスター
        Master = 1,
        //サブマスター
        SubMaster = 2
    };
}

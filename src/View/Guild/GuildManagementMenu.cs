namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド管理メニューのタブ
    /// </summary>
    public enum GuildManagementMenu
    {
        BASE_SETTING = 0,           // 基本設定
        SUB_SCRIPTION_SETTING = 1,  // 勧誘設定
        ROLE_SETTING = 2,           // 役職設定
        NOTIFICATION_SETTING = 3,   // 通知設定
    }
}

namespace Alice.View.Guild
{
    /// <summary>
    /// 自動承認の選択肢。値は On/Off ボタンリストの添字
    /// </summary>
    public enum UserConfigAutoAcceptEnum
    {
        AUTO_ACCEPT_OFF = 0,
        AUTO_ACCEPT_ON = 1,
    }
}

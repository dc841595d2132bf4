namespace Alice.View.Guild
{
    /// <summary>
    /// 全職業勧誘希望の選択肢。値は On/Off ボタンリストの添字
    /// </summary>
    public enum UserConfigSubscriptionMemberEnum
    {
        SUBSCRIPTION_MEMBER_OFF = 0,
        SUBSCRIPTION_MEMBER_ON = 1,
    }
}

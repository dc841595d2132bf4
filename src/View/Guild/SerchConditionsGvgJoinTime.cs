namespace Alice.View.Guild
{
    /// <summary>
    /// ユーザー検索条件：ギルド戦参加時間。INIT はどれも選ばない状態、SELECT は初期表示の選択
    /// </summary>
    public enum SerchConditionsGvgJoinTime
    {
        GVG_TIME_INIT = 0,
        FREE_BATTLE = 1,            // 自由参加
        ONE_DAY_ONE_BATTLE = 2,     // 1日1戦
        ONE_DAY_TWO_BATTLE = 3,     // 1日2戦
        GVG_TIME_SELECT = FREE_BATTLE,
    }
}

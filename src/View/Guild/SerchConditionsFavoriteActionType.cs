namespace Alice.View.Guild
{
    /// <summary>
    /// ユーザー検索条件：得意職。INIT はどれも選ばない状態、SELECT は初期表示の選択
    /// </summary>
    public enum SerchConditionsFavoriteActionType
    {
        SERCH_FAVORITE_ACTION_INIT = 0,
        ATTACK = 1,     // 攻撃
        RECOVERY = 2,   // 回復
        SUPPORT = 3,    // 支援
        SERCH_FAVORITE_ACTION_SELECT = ATTACK,
    }
}

namespace Alice.Controller.GvgEvent
{
    /// <summary>
    /// - 報酬一覧画面状態管理
    /// </summary>
    public enum GvgEventRewardTypeEnum
    {
        /// <summary> 公会戦での戦い方により遠征ポイントが追加 </summary>
        Point,
        /// <summary> 公会内順位報酬 </summary>
        Raning,
        /// <summary> メインバトルの戦い方により遠征ポイントが追加 </summary>
        Mainbattle,
    }
}

namespace Alice.Model.GvgEvent
{
    /// <summary>
    /// No explicit values, so the members are numbered from 0 in the order of the event. Inserting
    /// a member shifts the numbers after it, and order comparisons depend on this order.
    /// </summary>
    public enum GvgEventStateType
    {
        /// <summary>
        /// 開催されていない
        /// </summary>
        None,
        /// <summary>
        /// エントリー募集中
        /// </summary>
        Entry,
        /// <summary>
        /// エントリー期限切れ
        /// </summary>
        EntryExpired,
        /// <summary>
        /// 予選中
        /// </summary>
        PreliminaryBattle,
        /// <summary>
        /// 予選最終日
        /// </summary>
        PreliminaryBattleLastDay,
        /// <summary>
        /// 決戦準備中
        /// </summary>
        BeforeUltimateBattle,
        /// <summary>
        /// 決戦中
        /// </summary>
        AfterUltimateBattle,
        /// <summary>
        /// 結果発表
        /// </summary>
        Result
    }
}

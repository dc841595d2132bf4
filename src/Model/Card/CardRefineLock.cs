namespace Alice.Model.Card
{
    /// <summary>
    /// カードスロットの絞り込み用
    /// ロックの有無
    /// </summary>
    public enum CardRefineLock
    {
        /// <summary>
        /// All is 0; Lock is 1 and UnLock is 2.
        /// </summary>
        All = 0,
        Lock = 1,
        UnLock = 2
    }
}

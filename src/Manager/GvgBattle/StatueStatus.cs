namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// 状態
    /// </summary>
    public enum StatueStatus
    {
        /// <summary>
        /// The values go down from 100 to 0, so code that compares states by number depends on this
        /// order.
        /// </summary>
        Normal = 100,       //ノーマル
        DamagedHalf = 50,   //半減
        DamagedEnd = 0,     //終了
    }
}

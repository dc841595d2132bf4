namespace Alice.Model.Mst
{
    /// <summary>
    /// MovieResourceMstの解放条件
    /// </summary>
    public enum MovieResourceCondition
    {
        /// <summary>
        /// 表示条件なし(いつでも見られる)
        /// </summary>
        none = 0,
        /// <summary>
        /// ゲーム内で一度きり
        /// </summary>
        once = 1
    }
}

namespace Alice.Controller.GvgBattle
{
    /// <summary>
    /// カウンター攻撃演出が見える、見えないの指定
    /// </summary>
    public enum CounterVisibility
    {
        /// <summary>
        /// 見える
        /// </summary>
        Visible,

        /// <summary>
        /// 見えない
        /// </summary>
        Invisible,
    }
}

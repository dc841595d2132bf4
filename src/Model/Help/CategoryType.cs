namespace Alice.Model.Help
{
    /// <summary>
    /// カテゴリタイプ別の定数
    /// </summary>
    public enum CategoryType
    {
        /// <summary>
        /// 大カテゴリ
        /// </summary>
        Main = 1,
        /// <summary>
        /// 小カテゴリ
        /// </summary>
        Sub = 2,
    };
}

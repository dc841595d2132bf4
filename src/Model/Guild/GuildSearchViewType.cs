namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルド検索画面の表示タイプ
    /// </summary>
    public enum GuildSearchViewType
    {
        /// <summary>
        /// おすすめギルドページを表示する
        /// </summary>
        Reccomend = 0,
        /// <summary>
        /// 検索ギルドページを表示する
        /// </summary>
        Search = 1
    }
}

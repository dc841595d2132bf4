namespace Alice.Model.Bbs
{
    /// <summary>
    /// 投稿スレッドのカテゴリータイプ
    /// </summary>
    public enum BbsThreadCategoryType
    {
        /// <summary>
        /// Undefined (0) stands for a value that was missing or invalid.
        /// </summary>
        Undefined = 0,      // 値なし(不正値)
        Reserved = 1,       // 予約済み
        Strategy = 2,       // 攻略
        Recruitment = 3,    // 募集
        Etc = 4,            // その他
    }
}

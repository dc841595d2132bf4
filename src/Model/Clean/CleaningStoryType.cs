namespace Alice.Model.Clean
{
    /// <summary>
    /// クリーニングでユーザーに話しかけるコメントの取得に使用する列挙型
    /// </summary>
    public enum CleaningStoryType
    {
        /// <summary>
        /// 開始
        /// </summary>
        Start = 1,

        /// <summary>
        /// ウェーブ終了
        /// </summary>
        WaveEnd = 2,

        /// <summary>
        /// スキル終了
        /// </summary>
        SkillEnd = 3
    }
}

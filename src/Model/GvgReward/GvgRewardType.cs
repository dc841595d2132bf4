namespace Alice.Model.GvgReward
{
    /// <summary>
    /// gvg報酬のタイプ
    /// </summary>
    public enum GvgRewardType
    {
        /// <summary>
        /// 戦績・通常
        /// </summary>
        winLose = 1,

        /// <summary>
        /// 戦績・殲滅戦
        /// </summary>
        destruction,

        /// <summary>
        /// 参加
        /// </summary>
        participation,

        /// <summary>
        /// 参加回数
        /// </summary>
        eventParticipationCount,

        /// <summary>
        /// ギルド戦績報酬
        /// </summary>
        eventWinLose,

        /// <summary>
        /// ギルド参加報酬
        /// </summary>
        eventParticipation = 7,

        /// <summary>
        /// コンボ使用
        /// </summary>
        combo,

        /// <summary>
        /// コンボ使用_ギルド
        /// </summary>
        eventCombo,
    };
}

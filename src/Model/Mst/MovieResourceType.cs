namespace Alice.Model.Mst
{
    /// <summary>
    /// MovieResourceMstのresourceType
    /// </summary>
    public enum MovieResourceType
    {
        /// <summary>
        /// クエストタップのバナームービー
        /// </summary>
        tapQuestBanner = 1,
        /// <summary>
        /// ログインボーナス画面の最後に流れるムービー
        /// </summary>
        afterloginBonus = 2,
        /// <summary>
        /// クエスト開始時詩的なムービー
        /// </summary>
        beforeQuestStartPoem = 3,
        /// <summary>
        /// クエスト開始時物語の導入ムービー
        /// </summary>
        beforeQuestStartScenario = 4,
        /// <summary>
        /// クエスト終了時詩的なムービー
        /// </summary>
        beforeQuestEndPoem = 5,
        /// <summary>
        /// クエスト終了時物語の導入ムービー
        /// </summary>
        beforeQuestEndScenario = 6,
        /// <summary>
        /// エリア詳細画面のイントロムービー
        /// </summary>
        questIntroductionMovie = 7,
        /// <summary>
        /// クエスト挑戦ボタンの脇のボスイラストのボタンのムービー
        /// </summary>
        questNoticeMovie = 8,
        // The four movies tied to a quest stage (first to fourth); their numbers follow on from the ones above.
        tapQuestStageBanner = 9,
        tapQuestItemGet = 10,
        tapQuestGroupSelect = 11,
        tapQuestBattleStart = 12

    }
}

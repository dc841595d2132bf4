namespace Alice.Model.User
{
    // 5.2 ゲームステータスの計算基となる種別（Enum）
    //例） （stage_mst、event_stage_mst）.game_status_type の値についても同様とする
    public enum GameStatusType
    {
        /// <summary>
        /// Values jump from 1 to 10, so code must compare against the members rather than assume
        /// consecutive numbers.
        /// </summary>
        introductionTutorialIsNotStart = 0,		// "0"	序章チュートリアル未開始（序章チュートリアルをスキップ）

        doingIntroductionTutorial = 1,			// "1"	序章チュートリアル中

        introductionTutorialCleared = 10,		// 10	序章チュートリアルクリア／序章未クリア
    }
}

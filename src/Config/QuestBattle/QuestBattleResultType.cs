namespace Alice.Config.QuestBattle
{
    /// <summary>
    /// クエスト終了の状態
    /// </summary>
    public enum QuestBattleResultType
    {
        /// <summary> クエスト進行中 </summary>
        InPlay = 0,
        /// <summary> クエストクリア </summary>
        Win = 1,
        /// <summary> クエスト失敗 </summary>
        Lose = 2,
        /// <summary> 制限時間切れ </summary>
        Outtime = 3,
    }
}

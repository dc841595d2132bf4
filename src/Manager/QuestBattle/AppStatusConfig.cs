namespace Alice.Manager.QuestBattle
{
    /// <summary>
    /// 敵とステータス表示の出現演出の設定. dur is the scale-in time; 0.5 s, as the battle's own
    /// enemy appearance (QuestBattlePlayManager) uses.
    /// </summary>
    public static class AppStatusConfig
    {
        /// <summary>
        /// 出現時の拡大にかける秒数
        /// </summary>
        public const float dur = 0.5f;
    }
}

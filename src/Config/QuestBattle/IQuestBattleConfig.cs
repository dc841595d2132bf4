namespace Alice.Config.QuestBattle
{
    /// <summary>
    /// クエストバトルのバトル用TodoスペックのConfig
    /// </summary>
    public interface IQuestBattleConfig
    {
        /// <summary>
        /// Waveの変更演出の間隔
        /// </summary>
        float WaveChangeDuration { get; }
        /// <summary>
        /// 必殺技発動演出の待機時間
        /// </summary>
        float SkillAttackActionDuration { get; }

        /// <summary>
        /// 通常攻撃演出の待機時間
        /// </summary>
        float NormalAttackActionDuration { get; }
        /// <summary>
        /// 回復行動が必要なチャージ数
        /// </summary>
        int CrystalCountToRecovery { get; }
    }
}

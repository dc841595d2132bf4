/*
 * Lists the states a quest battle state machine can be in. Values count up from InitialStage = 0
 * in declaration order, so inserting a member shifts every later value.
 */
namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// クエストバトルの状態
    /// </summary>
    public enum QuestBattleState
    {
        InitialStage = 0,
        JoinMeDrama,
        StartStageCountDownDrama,
        NormalWaveStartTextDrama,
        NormalWave,
        WaveWinDrama,
        RewardCollectDrama,
        WaveTransitionDrama,
        BossWarningDrama,
        BossPopDrama,
        PreBossMemberDrama,
        BossWaveStartTextDrama,
        BossWave,
        BurstDrama,
        BeatBossDrama,
        StageClearDrama,
        GameOverTextDrama,
        TimeOverTextDrama,
        RetireStage,
        FinishStage,
    }
}

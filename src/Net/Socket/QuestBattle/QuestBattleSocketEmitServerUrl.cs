/*
 * Quest emit targets numbered 0 to 9. Compared with the GvG list, this one adds UserRetire and
 * QuestContinue.
 */
namespace Alice.Net.Socket.QuestBattle
{
    /// <summary>
    /// QuestBattleSocket内　サーバー送信Emit時取得URLリスト
    /// </summary>
    public enum QuestBattleSocketEmitServerUrl
    {
        AttackPlayerMulti,
        RecoveryPlayer,
        ChangePartySequence,
        SkillExecPlayer,
        ArtPreparePlayer,
        AttackSiegePlayer,
        RecoverySiegePlayer,
        UserRetire,
        QuestContinue,
        GetSystemScheduleInfo
    }
}

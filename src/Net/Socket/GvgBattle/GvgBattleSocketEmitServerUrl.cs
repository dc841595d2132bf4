/*
 * Lists GvG emit targets by position. Because this list starts with AttackPlayer, names shared
 * with the quest list get different ordinals.
 */
namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// GvgBattleSocket内　サーバー送信Emit時取得URLリスト
    /// </summary>
    public enum GvgBattleSocketEmitServerUrl
    {
		AttackPlayer,
		AttackPlayerMulti,
		RecoveryPlayer,
		ChangePartySequence,
		SkillExecPlayer,
		ArtPreparePlayer,
		AttackSiege,
		RecoverySiegePlayer,
		GetSystemScheduleInfo
    }
}

/*
 * A guild's side and combo state in the battle, keyed by guildDataId.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	public class QuestBattleGuildRecord : RecordBase
	{
		[SQLite4Unity3d.PrimaryKey]
		public int guildDataId { get; set; }
		public int side { get; set; }
		public int comboCount { get; set; }
		public int comboCurrentUserId { get; set; }

		public void LoadSituation( QuestBattleSituationGuildData situation )
		{
			// No guildDataId check is made here, unlike QuestBattleArtRecord.LoadSituation, so the
			// caller must pass the matching guild's entry.
			comboCount = situation.comboCount;
			comboCurrentUserId = situation.comboCurrentUserId;
		}
	}
}

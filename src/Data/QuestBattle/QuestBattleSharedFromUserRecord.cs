/*
 * Per-user shared value, the enemy target rank, keyed by userId.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	public class QuestBattleSharedFromUserRecord : RecordBase
	{
		[SQLite4Unity3d.PrimaryKey]
		public int userId { get; set; }
		public int enemyTargetMemberRank { get; set; }

		public void Load( QuestBattleSharedFromUserRecord sharedFromUser )
		{
			// Only a record with the same userId updates enemyTargetMemberRank; any other is
			// ignored.
			if( userId != sharedFromUser.userId )
			{
				return;
			}
			enemyTargetMemberRank = sharedFromUser.enemyTargetMemberRank;
		}
	}
}

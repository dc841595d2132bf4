/*
 * Pairs an enemy's data id with a treasure type; no key is declared.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	public class QuestBattleEnemyRewardRecord : RecordBase
	{
		public int enemyDataId { get; set; }
		public int treasureType { get; set; }
	}
}

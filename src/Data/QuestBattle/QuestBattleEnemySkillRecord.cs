/*
 * Ties a skill to the motion, active effect and hit effect ids used when it plays, plus an
 * attribute flag.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	public class QuestBattleEnemySkillRecord : RecordBase
	{
		public int skillMstId { get; set; }
		public int motionId { get; set; }
		public int activeEffectId { get; set; }
		public int hitEffectId { get; set; }
		public int effectAttributeEnableFlag { get; set; }
	}
}

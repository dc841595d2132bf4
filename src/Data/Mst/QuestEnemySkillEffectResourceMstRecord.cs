/*
 * Gives one entry four effect names, one each for no element, fire, water and wind; picking among
 * them is left to callers.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestEnemySkillEffectResourceMstRecord : CachedRecordBase
	{
		public int questEnemySkillEffectResourceMstId { get; set; }
		public string noElementEffectName { get; set; }
		public string fireElementEffectName { get; set; }
		public string waterElementEffectName { get; set; }
		public string windElementEffectName { get; set; }
	}
}

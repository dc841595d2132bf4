/*
 * Links one enemy effect entry to a skill by skillMstId, naming its effect and a kind.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestEnemyEffectMstRecord : CachedRecordBase
	{
		public int questEnemyEffectMstId { get; set; }
		public int kind { get; set; }
		public int skillMstId { get; set; }
		public string effectName { get; set; }
	}
}

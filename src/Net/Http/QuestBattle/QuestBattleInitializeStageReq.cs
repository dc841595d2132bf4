/*
 * Request payload with four ints: questStageMstId, joinStatus, deckDataId and joinType.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleInitializeStageReq : AppReqBase
	{
		public int questStageMstId;
		public int joinStatus;
		public int deckDataId;
		public int joinType;
	}
}

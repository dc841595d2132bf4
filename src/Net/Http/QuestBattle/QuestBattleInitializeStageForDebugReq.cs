/*
 * Request payload with two ints, questStageMstId and joinStatus, over the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleInitializeStageForDebugReq : AppReqBase
	{
		public int questStageMstId;
		public int joinStatus;
	}
}

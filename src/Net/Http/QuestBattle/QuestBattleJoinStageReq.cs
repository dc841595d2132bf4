/*
 * Request payload with three ints, battleNum, questDataId and deckDataId, over AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleJoinStageReq : AppReqBase
	{
		public int battleNum;
		public int questDataId;
		public int deckDataId;
	}
}

/*
 * Request payload that adds one int value, isPlayer, to the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugWaitingAiReq : AppReqBase
	{
		public int isPlayer;
	}
}

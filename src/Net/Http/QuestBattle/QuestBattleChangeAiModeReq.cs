/*
 * Request payload that adds one int field, isAi, to the fields inherited from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleChangeAiModeReq : AppReqBase
	{
		public int isAi;
	}
}

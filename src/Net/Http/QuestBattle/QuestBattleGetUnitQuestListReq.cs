/*
 * Field-less request, so the body consists of the AppReqBase members only.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetUnitQuestListReq : AppReqBase
	{
	}
}

/*
 * Request type with no fields of its own beyond AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetPlayerMemberInfoReq : AppReqBase
	{
	}
}

/*
 * Request type with no fields of its own, so the body is AppReqBase alone.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugTeamBurstMaxReq : AppReqBase
	{
	}
}

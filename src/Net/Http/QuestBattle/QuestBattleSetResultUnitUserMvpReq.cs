/*
 * Request with no fields of its own beyond what AppReqBase defines.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleSetResultUnitUserMvpReq : AppReqBase
	{
	}
}

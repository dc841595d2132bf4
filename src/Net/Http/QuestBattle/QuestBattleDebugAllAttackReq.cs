/*
 * Empty request type, so the body holds only what AppReqBase itself carries.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugAllAttackReq : AppReqBase
	{
	}
}

/*
 * Request with no fields of its own, taking everything from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetFriendListReq : AppReqBase
	{
	}
}

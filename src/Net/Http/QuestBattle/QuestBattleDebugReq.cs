/*
 * Request deriving from AppReqBase with no fields of its own, so only the base fields are sent.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugReq : AppReqBase
	{
	}
}

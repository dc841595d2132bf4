/*
 * Request type whose body is only the inherited AppReqBase data.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetResultReq : AppReqBase
	{
	}
}

/*
 * Request with no fields of its own, so only AppReqBase data goes out.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetAreaMapReq : AppReqBase
	{
	}
}

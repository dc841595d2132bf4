/*
 * Request type with no fields of its own, sending only AppReqBase data.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleReloadDeckReq : AppReqBase
	{
	}
}

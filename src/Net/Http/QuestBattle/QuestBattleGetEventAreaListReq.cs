/*
 * Request type that contributes no fields of its own to AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetEventAreaListReq : AppReqBase
	{
	}
}

/*
 * Empty request type that relies entirely on the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetStageDataReq : AppReqBase
	{
	}
}

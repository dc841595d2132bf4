/*
 * Request type with no declared fields, sending only the AppReqBase contents.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetStageRewardReq : AppReqBase
	{
	}
}

/*
 * Request with no fields of its own, deriving its whole body from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetStageListReq : AppReqBase
	{
	}
}

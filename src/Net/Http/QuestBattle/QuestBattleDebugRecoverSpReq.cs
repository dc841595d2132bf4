/*
 * Request type with no fields beyond those inherited from AppReqBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugRecoverSpReq : AppReqBase
	{
	}
}

/*
 * Request type without fields, so AppReqBase supplies the whole body.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetInfoReq : AppReqBase
	{
	}
}

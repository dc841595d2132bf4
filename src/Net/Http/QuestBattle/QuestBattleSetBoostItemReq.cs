/*
 * Empty request type, so the body is just the inherited AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleSetBoostItemReq : AppReqBase
	{
	}
}

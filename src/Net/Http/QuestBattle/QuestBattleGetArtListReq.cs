/*
 * Request type that adds no fields to what AppReqBase already holds.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleGetArtListReq : AppReqBase
	{
	}
}

/*
 * Request payload that adds a single int, effectId, to the AppReqBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	public class QuestBattleDebugTeamBurstReq : AppReqBase
	{
		public int effectId;
	}
}

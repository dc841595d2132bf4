/*
 * Response type with no fields of its own, tagged DumpAttribute and MsgpackTypemap.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugTeamBurstMaxRes : AppResBase
	{
	}
}

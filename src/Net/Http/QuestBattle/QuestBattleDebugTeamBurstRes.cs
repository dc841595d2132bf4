/*
 * Empty AppResBase subclass marked DumpAttribute and MsgpackTypemap that carries no data of its
 * own.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugTeamBurstRes : AppResBase
	{
	}
}

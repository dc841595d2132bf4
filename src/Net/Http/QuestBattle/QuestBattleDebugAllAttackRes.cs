/*
 * Empty response type, tagged DumpAttribute and MsgpackTypemap, that adds no fields to AppResBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugAllAttackRes : AppResBase
	{
	}
}

/*
 * Response deriving from AppResBase with no fields of its own, under DumpAttribute and
 * MsgpackTypemap.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugRes : AppResBase
	{
	}
}

/*
 * Response type with no fields of its own beyond AppResBase, tagged for msgpack mapping.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugWaitingAiRes : AppResBase
	{
	}
}

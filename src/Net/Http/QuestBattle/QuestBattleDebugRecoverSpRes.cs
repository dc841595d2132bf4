/*
 * Response type that adds nothing to AppResBase and is marked DumpAttribute and MsgpackTypemap.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleDebugRecoverSpRes : AppResBase
	{
	}
}

/*
 * Response with no fields of its own, marked DumpAttribute and MsgpackTypemap.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetResultRes : AppResBase
	{
	}
}

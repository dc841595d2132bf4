/*
 * Response with no fields of its own, tagged DumpAttribute and MsgpackTypemap over AppResBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetAreaMapRes : AppResBase
	{
	}
}

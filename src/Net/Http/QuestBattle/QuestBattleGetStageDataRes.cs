/*
 * Empty AppResBase subclass tagged DumpAttribute and MsgpackTypemap, with no payload.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetStageDataRes : AppResBase
	{
	}
}

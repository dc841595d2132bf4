/*
 * Empty response type tagged DumpAttribute and MsgpackTypemap, adding no fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleSetBoostItemRes : AppResBase
	{
	}
}

/*
 * Field-less response deriving from AppResBase under DumpAttribute and MsgpackTypemap.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetUnitQuestListRes : AppResBase
	{
	}
}

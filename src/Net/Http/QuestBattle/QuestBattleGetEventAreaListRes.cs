/*
 * Response carrying eventAreaList, an array of QuestBattleEventAreaRecord entries.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetEventAreaListRes : AppResBase
	{
		public QuestBattleEventAreaRecord[] eventAreaList;
	}
}

/*
 * Response carrying the card field, an array of QuestBattleCardRecord entries.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetCurrentDeckDataRes : AppResBase
	{
		public QuestBattleCardRecord[] card;
	}
}

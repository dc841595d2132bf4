/*
 * Response returning reloadDeckInfo as QuestBattleReloadDeckInfoData and card as a
 * QuestBattleCardRecord array.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleReloadDeckRes : AppResBase
	{
		public QuestBattleReloadDeckInfoData reloadDeckInfo;
		public QuestBattleCardRecord[] card;
	}
}

/*
 * Response holding one QuestBattleUserArtInfoData in useArtInfo plus an array of
 * QuestBattleUserArtRecord in userArt.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetArtListRes : AppResBase
	{
		public QuestBattleUserArtInfoData useArtInfo;
		public QuestBattleUserArtRecord[] userArt;
	}
}

/*
 * Response carrying member, a QuestBattleMemberRecord array of the same type as
 * QuestBattleGetInfoRes.member.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetPlayerMemberInfoRes : AppResBase
	{
		public QuestBattleMemberRecord[] member;
	}
}

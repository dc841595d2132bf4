/*
 * Response carrying friendList, an array of QuestBattleFriendRecord entries.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleGetFriendListRes : AppResBase
	{
		public QuestBattleFriendRecord[] friendList;
	}
}

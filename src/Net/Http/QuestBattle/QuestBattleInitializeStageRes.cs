/*
 * Response returning an int initializeStatus, a QuestBattleRoomValue in questRoomData and a
 * UserDataRecord in userData.
 */
using Alice.Net.Http.Common;
using Alice.Data.QuestBattle;
using Alice.Data.User;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleInitializeStageRes : AppResBase
	{
		public int initializeStatus;
		public QuestBattleRoomValue questRoomData;
		public UserDataRecord userData;
	}
}

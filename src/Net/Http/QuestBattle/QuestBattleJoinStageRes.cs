/*
 * Response carrying a bool success together with a UserDataRecord in userData.
 */
using Alice.Net.Http.Common;
using Alice.Data.User;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleJoinStageRes : AppResBase
	{
		public bool success;
		public UserDataRecord userData;
	}
}

/*
 * Response payload that carries one bool, success, and derives from BasicResponce rather than
 * AppResBase.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleChangeAiModeRes : BasicResponce
	{
		public bool success;
	}
}

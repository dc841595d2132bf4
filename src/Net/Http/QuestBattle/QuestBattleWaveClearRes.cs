/*
 * Response carrying only a bool success beyond the AppResBase fields.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleWaveClearRes : AppResBase
	{
		public bool success;
	}
}

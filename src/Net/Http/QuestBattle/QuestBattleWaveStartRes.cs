/*
 * Response carrying a bool success, a DateTime endTime and a string message.
 */
using Alice.Net.Http.Common;
using System;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, MsgpackTypemap]
	public class QuestBattleWaveStartRes : AppResBase
	{
		public bool success;
		public DateTime endTime;
		public string message;
	}
}

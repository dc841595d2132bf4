/*
 * Response carrying a bool success, marked DumpAttribute and Serializable instead of
 * MsgpackTypemap.
 */
using Alice.Net.Http.Common;
using System;
namespace Alice.Net.Http.QuestBattle
{
	[DumpAttribute, Serializable]
	public class QuestBattleFinalizeStageForUserRes : AppResBase
	{
		public bool success;
	}
}

/*
 * Serializable request payload carrying one int, currentQuestWaveMstId, over AppReqBase.
 */
using Alice.Net.Http.Common;
using System;
namespace Alice.Net.Http.QuestBattle
{
	[Serializable]
	public class QuestBattleWaveClearReq : AppReqBase
	{
		public int currentQuestWaveMstId;
	}
}

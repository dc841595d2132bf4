/*
 * Serializable request carrying an int currentQuestWaveMstId, the same shape as the wave-clear
 * request.
 */
using Alice.Net.Http.Common;
using System;
namespace Alice.Net.Http.QuestBattle
{
	[Serializable]
	public class QuestBattleWaveStartReq : AppReqBase
	{
		public int currentQuestWaveMstId;
	}
}

/*
 * Response to an art-casting request, holding the influence records it produced.
 */
using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// アーツ詠唱通信
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleArtPrepareRes {

		public GvgBattleArtInfluenceData[] artInfluence;


	}
}

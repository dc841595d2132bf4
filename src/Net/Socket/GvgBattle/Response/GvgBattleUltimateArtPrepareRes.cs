/*
 * Response to an ultimate-art casting request, holding the influence records it produced.
 */
using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// 必殺技詠唱通信
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleUltimateArtPrepareRes {

		public GvgBattleUltimateArtInfluenceData[] ultimateArtInfluence;


	}
}

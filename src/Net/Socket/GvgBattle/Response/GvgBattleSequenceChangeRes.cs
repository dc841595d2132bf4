using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// スタメン・控え変更通信
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleSequenceChangeRes {

		/// <summary>
		/// スタメン・控え変更に伴う影響データ
		/// </summary>
		public GvgBattleChangePartyInfluenceData[] changePartyInfluence;
	}
}

/*
 * Wraps the array of guild ultimate art influence entries at start.
 */
using System;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	public class GvgBattleStartUltimateArtData
	{
		/// <summary>
		/// ギルド総力戦アートに関する情報
		/// </summary>
		public GvgBattleUltimateArtInfluenceData[] ultimateArtInfluence;
	}
}

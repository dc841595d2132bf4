/*
 * Wraps the array of battle art influence entries for an art start.
 */
using System;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	public class GvgBattleStartArtData
	{
		/// <summary>
		/// 総力戦アートに関する情報
		/// </summary>
		public GvgBattleArtInfluenceData[] artInfluence;
	}
}

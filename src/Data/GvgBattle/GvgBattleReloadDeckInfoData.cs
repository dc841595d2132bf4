/*
 * Carries only the SP used by a deck reload.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleReloadDeckInfoData
	{
		/// <summary>
		/// 使用SP
		/// </summary>
		public int usedSp;
	}
}

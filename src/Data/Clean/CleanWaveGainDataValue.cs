/*
 * Gains from one wave, namely AP, experience and enemies defeated, kept separate from the running
 * totals in CleanDataValue.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Clean
{
	[Serializable,Dump]
	public class CleanWaveGainDataValue : StoredValueBase
	{
		/// <summary>獲得AP</summary>
		public int gainAp;


		/// <summary>獲得経験値</summary>
		public int gainExp;

		/// <summary>獲得エネミー撃破数</summary>
		public int gainEnemyDown;
	}
}

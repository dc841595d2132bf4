/*
 * Running state of a cleaning session: elapsed time, the current wave, AP and experience at the
 * start and now, totals gained, and normal enemies defeated. It also holds the experience needed
 * to level up and the maximum AP.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Clean
{
	[Serializable, Dump]
	public class CleanDataValue : StoredValueBase
	{
		/// <summary>経過時間</summary>
		public float elapsedTime;

		/// <summary>現在のウェーブ番号</summary>
		public int currentWaveNum;

		/// <summary>開始時のAP</summary>
		public int startAp;

		/// <summary>現在のAP</summary>
		public int currentAp;

		/// <summary>開始時の経験値</summary>
		public int startExp;

		/// <summary>現在の経験値</summary>
		public int currentExp;

		/// <summary>獲得AP</summary>
		public int totalGainAp;

		/// <summary>獲得経験値</summary>
		public int totalGainExp;

		/// <summary>通常敵を倒した数</summary>
		public int totalEnemyKillCount;

		/// <summary>レベルアップに必要な経験値</summary>
		public int levelUpExp;

		/// <summary>最大AP</summary>
		public int maxAp;
	}
}

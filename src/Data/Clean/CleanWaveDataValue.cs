/*
 * State of one wave: the seconds left as a float, the wave number, and the counts of normal and
 * rare enemies.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Clean
{
	[Serializable, Dump]
	public class CleanWaveDataValue : StoredValueBase
	{
		/// <summary>残り時間の秒数</summary>
		public float remainTime;

		/// <summary>ウェーブ番号</summary>
		public int waveNum;

		/// <summary>通常エネミーの数</summary>
		public int normalEnemyCount;

		/// <summary>レアエネミーの数</summary>
		public int rareEnemyCount;
	}
}

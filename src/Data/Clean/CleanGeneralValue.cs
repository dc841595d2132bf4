/*
 * Cleaning settings: the time limit, the special gauge step, cap and bonus rate, and the AP
 * recovery and experience given by normal and rare enemies. CleaningWaveData carries fields with
 * the same names.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Data.Clean
{
	[Serializable, Dump]
	public class CleanGeneralValue : StoredValueBase
	{
		/// <summary>クエストの制限時間</summary>
		public float timeLimit;

		/// <summary>必殺ゲージの加算値</summary>
		public int specialAttackAdditionValue;

		/// <summary>必殺ゲージMax値</summary>
		public int specialAttackMaxValue;

		/// <summary>必殺ゲージ増加の際の必殺倍率</summary>
		public float specialAttackBonusRate;

		/// <summary>通常のエネミーを倒したときのAP回復値</summary>
		public int normalEnemyApRecoveryValue;

		/// <summary>レアエネミーを倒したときのAP回復値</summary>
		public int rareEnemyApRecoveryValue;

		/// <summary>通常のエネミーの経験値 </summary>
		public int normalEnemyExpValue;

		/// <summary>レアキャラのエネミーの経験値</summary>
		public int rareEnemyExpValue;
	}
}

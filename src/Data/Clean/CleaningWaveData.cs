/*
 * Msgpack-mapped wave data. It carries the seconds left, the next wave number, normal and rare
 * enemy counts, and enemies defeated. It also carries the same gauge, AP recovery and experience
 * settings as CleanGeneralValue.
 */
using System;
using RenvaNix.Core.Local;
using SQLite4Unity3d;

namespace Alice.Data.Clean
{
	[Serializable,Dump,MsgpackTypemap]
	public class CleaningWaveData
	{

		#region Field -----

		/// <summary>残り時間の秒数</summary>
		public int remainTime;

		/// <summary>次のウェーブ番号</summary>
		public int nextWave;

		/// <summary>通常エネミーの数</summary>
		public int normalEnemyCount;

		/// <summary>レアエネミーの数</summary>
		public int rareEnemyCount;

		/// <summary>獲得撃破数</summary>
		public int getTotalEnemyDown;

		/// <summary>必殺ゲージの加算値</summary>
		public int specialAttackAdditionValue;

		/// <summary>必殺ゲージMax値</summary>
		public int specialAttackMaxValue;

		/// <summary>必殺ゲージ増加の際の必殺倍率</summary>
		public int specialAttackBonusRate;

		/// <summary>通常のエネミーを倒したときのAP回復値</summary>
		public int normalEnemyApRecoveryValue;

		/// <summary>レアエネミーを倒したときのAP回復値</summary>
		public int rareEnemyApRecoveryValue;

		/// <summary>通常のエネミーの経験値 </summary>
		public int normalEnemyExpValue;

		/// <summary>レアキャラのエネミーの経験値</summary>
		public int rareEnemyExpValue;

		#endregion ------ Field
	}
}

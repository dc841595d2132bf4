using System;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// SP recovered is per enemy, e.g. 3 normal at 10 and 1 rare at 50 gives 80 in all.
	/// </summary>
	[Serializable]
	[Dump]
	public class GvgBattleSpRecoveryWaveData
	{
		/// <summary>
		/// 通常の敵出現数
		/// </summary>
		public int normalEnemyCount;

		/// <summary>
		/// レア敵出現数
		/// </summary>
		public int rareEnemyCount;

		/// <summary>
		/// 通常敵攻撃による追加値（表示用）
		/// </summary>
		public int specialAttackAdditionValue;

		/// <summary>
		/// 通常敵攻撃の追加値(攻撃力と相殺した値　表示用)
		/// </summary>
		public int specialAttackBonusRate;

		/// <summary>
		/// 敵通常SP回復値1人分
		/// </summary>

		public int normalEnemySpRecoveryValue;

		/// <summary>
		/// 敵レアSP回復値1人分
		/// </summary>
		public int rareEnemySpRecoveryValue;
	}
}

using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Per-member update applied to GvgBattleGuildMemberRecord; userId and guildDataId select the
	/// target and are not copied.
	/// </summary>
	[Serializable]
	[MsgpackTypemap]
	[Dump]
	public class GvgBattleSituationGuildMemberData
	{
		/// <summary>
		/// ユーザーのデータID
		/// </summary>
		public int userId;

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		public int guildDataId;

		/// <summary>
		/// 陣形順位
		/// </summary>
		public int partySequence;

		/// <summary>
		/// 順位 (0: FRONT、1: BACK)
		/// </summary>
		public int memberRank;

		/// <summary>
		/// HP
		/// </summary>
		public int hp;

		/// <summary>
		/// Copied to the member record along with hp.
		/// </summary>
		public int maxHp;

		/// <summary>
		/// SP
		/// </summary>
		public int gvgSp;

		/// <summary>
		/// 総力戦SP最大値
		/// </summary>
		public int gvgSpMax;

		/// <summary>
		/// AIフラグ
		/// </summary>
		public int isAi;

		/// <summary>
		/// 前列交代フラグ 
		/// -1:エラーで制御を戻された等、値が設定されていない場合
		///  0:Frontの人
		///  1:Backの人
		/// </summary>
		public int aiModeStatus;

		/// <summary>
		/// 参加/ 未参加フラグ
		/// </summary>
		public int isParticipating;

		/// <summary>
		/// 攻撃力の基礎バフ効果フラグ
		/// </summary>
		public int attackEffect;

		/// <summary>
		/// 守備力の基礎バフ効果フラグ
		/// </summary>
		public int defenceEffect;

		/// <summary>
		/// 魔力の基礎バフ効果フラグ
		/// </summary>
		public int magicAttackEffect;

		/// <summary>
		/// 魔法防御の基礎バフ効果フラグ
		/// </summary>
		public int magicDefenceEffect;

		/// <summary>
		/// 攻撃力の基礎バフ効果レベル
		/// </summary>
		public int attackEffectLevel;

		/// <summary>
		/// 守備力の基礎バフ効果レベル
		/// </summary>
		public int defenceEffectLevel;

		/// <summary>
		/// 魔力の基礎バフ効果レベル
		/// </summary>
		public int magicAttackEffectLevel;

		/// <summary>
		/// 魔法防御の基礎バフ効果レベル
		/// </summary>
		public int magicDefenceEffectLevel;

		/// <summary>
		/// 敵ターゲットID
		/// </summary>
		public int enemyTargetMemberRank;

		/// <summary>
		/// 自分ターゲットID
		/// </summary>
		public int ownTargetMemberRank;
	}
}

using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Per-member battle state keyed by user, refreshed from situation updates.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleGuildMemberRecord : RecordBase
	{
		/// <summary>
		/// ユーザーのデータID
		/// </summary>
		[PrimaryKey]
		public int userId { get; set; }

		/// <summary>
		/// レベル
		/// </summary>
		public int level { get; set; }

		/// <summary>
		/// ユーザ名
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// ギルドのデータID
		/// </summary>
		public int guildDataId { get; set; }

		/// <summary>
		/// ジョブマスタID
		/// </summary>
		public int jobMstId { get; set; }

		/// <summary>
		/// キャラクターマスタID
		/// </summary>
		public int characterMstId { get; set; }

		/// <summary>
		/// 役割タイプ
		/// </summary>
		public int roleType { get; set; }

		/// <summary>
		/// AIフラグ
		/// </summary>
		public int isAi { get; set; }

		/// <summary>
		/// 前列交代フラグ
		/// </summary>
		/// <remarks>
		/// -1: エラーで制御を戻された等、値が設定されていない場合
		///  0: Frontの人
		///  1: Backの人
		/// </remarks>
		public int aiModeStatus { get; set; }

		/// <summary>
		/// 参加／未参加フラグ
		/// </summary>
		public int isParticipating { get; set; }

		/// <summary>
		/// 陣形順位
		/// </summary>
		public int partySequence { get; set; }

		/// <summary>
		/// 順位
		/// </summary>
		public int memberRank { get; set; }

		/// <summary>
		/// HP
		/// </summary>
		public int hp { get; set; }

		/// <summary>
		/// 現在のゲージ量
		/// </summary>
		public int gvgSp { get; set; }

		/// <summary>
		/// 攻撃力
		/// </summary>
		public int attack { get; set; }

		/// <summary>
		/// 魔力
		/// </summary>
		public int magicAttack { get; set; }

		/// <summary>
		/// 守備力
		/// </summary>
		public int defence { get; set; }

		/// <summary>
		/// 魔法防御
		/// </summary>
		public int magicDefence { get; set; }

		/// <summary>
		/// 攻撃力の基礎バフ効果フラグ
		/// </summary>
		/// <remarks>
		/// 0:バフもデバフも適応していない、
		/// 1:バフ適応中、
		/// -1:デバフ適応中
		/// </remarks>
		public int attackEffect { get; set; }

		/// <summary>
		/// 魔力の基礎バフ効果フラグ
		/// </summary>
		/// <remarks>
		/// 0:バフもデバフも適応していない、
		/// 1:バフ適応中、
		/// -1:デバフ適応中
		/// </remarks>
		public int magicAttackEffect { get; set; }

		/// <summary>
		/// 守備力の基礎バフ効果フラグ
		/// </summary>
		/// <remarks>
		/// 0:バフもデバフも適応していない、
		/// 1:バフ適応中、
		/// -1:デバフ適応中
		/// </remarks>
		public int defenceEffect { get; set; }

		/// <summary>
		/// 魔法防御の基礎バフ効果フラグ
		/// </summary>
		/// <remarks>
		/// 0:バフもデバフも適応していない、
		/// 1:バフ適応中、
		/// -1:デバフ適応中
		/// </remarks>
		public int magicDefenceEffect { get; set; }

		/// <summary>
		/// 攻撃力の基礎バフ効果レベル
		/// </summary>
		public int attackEffectLevel { get; set; }

		/// <summary>
		/// 魔力の基礎バフ効果レベル
		/// </summary>
		public int magicAttackEffectLevel { get; set; }

		/// <summary>
		/// 守備力の基礎バフ効果レベル
		/// </summary>
		public int defenceEffectLevel { get; set; }

		/// <summary>
		/// 魔法防御の基礎バフ効果レベル
		/// </summary>
		public int magicDefenceEffectLevel { get; set; }

		/// <summary>
		/// 使用してるアートのマスタID
		/// </summary>
		public int useArtMstId { get; set; }

		/// <summary>
		/// Updated together with hp on each situation load, so hp is read against this maximum.
		/// </summary>
		public int maxHp { get; set; }

		/// <summary>
		/// 総力戦SP最大値
		/// </summary>
		public int gvgSpMax { get; set; }

		/// <summary>
		/// 敵ターゲットID
		/// </summary>
		/// <remarks>
		/// （-1:エラー／ 設定されていない、0:Front、1:Back）
		/// </remarks>
		public int enemyTargetMemberRank { get; set; }

		/// <summary>
		/// 自分ターゲットID
		/// </summary>
		/// <remarks>
		/// （-1:エラー／ 設定されていない、 0:Front、 1:Back）
		/// </remarks>

		public int ownTargetMemberRank { get; set; }

		/// <summary>
		/// カードのマスタID
		/// </summary>
		public int cardMstId { get; set; }

		/// <summary>
		/// A null update is skipped and leaves every field as it was.
		/// </summary>
		public void LoadSituation(GvgBattleSituationGuildMemberData data)
		{
			if (data == null) {
				return;
			}
			// Compared before the new values are copied in, or the check would always see equal
			// values. The or-assign keeps the flag set over several updates until the reader
			// clears it.
			isSequenceChanged |= partySequence != data.partySequence
				|| memberRank != data.memberRank;

			// Stats such as attack and defence, names and cardMstId are not in situation data and
			// keep their loaded values.
			attackEffect = data.attackEffect;
			magicAttackEffect = data.magicAttackEffect;
			defenceEffect = data.defenceEffect;
			magicDefenceEffect = data.magicDefenceEffect;

			attackEffectLevel = data.attackEffectLevel;
			magicAttackEffectLevel = data.magicAttackEffectLevel;
			defenceEffectLevel = data.defenceEffectLevel;
			magicDefenceEffectLevel = data.magicDefenceEffectLevel;

			enemyTargetMemberRank = data.enemyTargetMemberRank;
			gvgSp = data.gvgSp;
			gvgSpMax = data.gvgSpMax;
			partySequence = data.partySequence;
			memberRank = data.memberRank;
			hp = data.hp;
			maxHp = data.maxHp;
			isAi = data.isAi;
			aiModeStatus = data.aiModeStatus;
			isParticipating = data.isParticipating;
			ownTargetMemberRank = data.ownTargetMemberRank;
		}

		/// <summary>
		/// Not cleared here; whoever reacts to a reorder must reset it, or every later load still
		/// reports a change.
		/// </summary>
		public bool isSequenceChanged;
	}
}

using Alice.Data.GvgBattle;
using Alice.Model.User;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	/// <summary>
	/// One member of a guild in the running guild battle. Hp, GvgSp, the effects and the flags are
	/// written back into the record, so changes reach anyone holding the same record.
	/// </summary>
	public class GvgBattleGuildMemberModel
	{
		internal GvgBattleGuildMemberRecord member;

		internal GvgBattleGuildMemberModel( GvgBattleGuildMemberRecord member )
		{
			this.member = member;
		}

		public int UserId { get { return member.userId; } }
		public int Level { get { return member.level; } }
		public string Name { get { return member.name; } }
		public int GuildDataId { get { return member.guildDataId; } }
		public int JobMstId { get { return member.jobMstId; } }
		public int characterMstId { get { return member.characterMstId; } }
		public int cardMstId { get { return member.cardMstId; } }
		public int RoleType { get { return member.roleType; } }
		public bool IsAi { get { return member.isAi >= 1; } }
		public bool AiModeStatus { get { return member.aiModeStatus >= 1; } }
		public bool IsParticipating { get { return member.isParticipating >= 1; } }
		public PartySequenceType PartySequence { get { return (PartySequenceType)member.partySequence; } }
		public int MemberRank { get { return member.memberRank; } }
		public int Hp { get { return member.hp; } set { member.hp = value; } }
		public int MaxHp { get { return member.maxHp; } }
		public int GvgSp { get { return member.gvgSp; } }
		public int GvgSpMax { get { return member.gvgSpMax; } }
		public int Attack { get { return member.attack; } }
		public int MagicAttack { get { return member.magicAttack; } }
		public int Defence { get { return member.defence; } }
		public int MagicDefence { get { return member.magicDefence; } }
		public int AttackEffect { get { return member.attackEffect; } }
		public int MagicAttackEffect { get { return member.magicAttackEffect; } }
		public int DefenceEffect { get { return member.defenceEffect; } }
		public int MagicDefenceEffect { get { return member.magicDefenceEffect; } }
		public int AttackEffectLevel { get { return member.attackEffectLevel; } }
		public int MagicAttackEffectLevel { get { return member.magicAttackEffectLevel; } }
		public int DefenceEffectLevel { get { return member.defenceEffectLevel; } }
		public int MagicDefenceEffectLevel { get { return member.magicDefenceEffectLevel; } }
		public int UseArtMstId { get { return member.useArtMstId; } }
		public int EnemyTargetMemberRank { get { return member.enemyTargetMemberRank; } set { member.enemyTargetMemberRank = value; } }
		public int OwnTargetMemberRank { get { return member.ownTargetMemberRank; } set { member.ownTargetMemberRank = value; } }

		/// <summary>
		/// Set when a situation update moved the member in the party order; stays set until
		/// ResetSequenceChanged.
		/// </summary>
		public bool IsSequenceChanged { get { return member.isSequenceChanged; } }

		public void ResetSequenceChanged()
		{
			member.isSequenceChanged = false;
		}

		/// <summary>
		/// The own guild is always drawn on the left, so the side follows the current battle's own
		/// guild id.
		/// </summary>
		public GvgBattleGuildSide Side
		{
			get
			{
				var gvg = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
				return member.guildDataId == gvg.OwnGuildDataId ? GvgBattleGuildSide.Lhs : GvgBattleGuildSide.Rhs;
			}
		}

		public bool IsLhs() { return Side == GvgBattleGuildSide.Lhs; }
		public bool IsRhs() { return Side == GvgBattleGuildSide.Rhs; }
		public bool IsOurSide() { return IsLhs(); }
		public bool IsEnemySide() { return IsRhs(); }
		public bool IsFront() { return PartySequence == PartySequenceType.Front; }
		public bool IsBack() { return PartySequence == PartySequenceType.Back; }
		public bool IsDead() { return member.hp <= 0; }

		public bool IsOwn()
		{
			return UserId == AriesSingleton<UserModelRepository>.Instance.GetOwn().UserId;
		}

		/// <summary>
		/// The member entered the battle room.
		/// </summary>
		public void JoinRoom()
		{
			member.isParticipating = 1;
		}

		/// <summary>
		/// The member left the battle room.
		/// </summary>
		public void ExitRoom()
		{
			member.isParticipating = 0;
		}

		public void ChangeAi( bool isAi )
		{
			member.isAi = isAi ? 1 : 0;
		}

		/// <summary>
		/// Overwrites SP with an absolute value from the server.
		/// </summary>
		public void SetSp( int sp )
		{
			member.gvgSp = sp;
		}

		/// <summary>
		/// Spending more than is held ends at 0.
		/// </summary>
		public void UseSp( int amount )
		{
			member.gvgSp = System.Math.Max( member.gvgSp - amount, 0 );
		}

		public void AttackMember( ref GvgBattleGuildMemberModel receiver, int value, int usedSp )
		{
			receiver.Hp = UnityEngine.Mathf.Clamp( receiver.Hp - value, 0, receiver.MaxHp );
			UseSp( usedSp );
		}

		public void AttackSiege( ref GvgBattleGuildModel receiver, int value, int usedSp )
		{
			receiver.SiegeHp = UnityEngine.Mathf.Clamp( receiver.SiegeHp - value, 0, receiver.SiegeMaxHp );
			UseSp( usedSp );
		}

		public void RecoveryMember( ref GvgBattleGuildMemberModel receiver, int value, int usedSp )
		{
			receiver.Hp = UnityEngine.Mathf.Clamp( receiver.Hp + value, 0, receiver.MaxHp );
			UseSp( usedSp );
		}

		public void AttackBuff( ref GvgBattleGuildMemberModel receiver, int value, int usedSp )
		{
			receiver.member.attackEffect += value;
			UseSp( usedSp );
		}

		public void DefenceBuff( ref GvgBattleGuildMemberModel receiver, int value, int usedSp )
		{
			receiver.member.defenceEffect += value;
			UseSp( usedSp );
		}
	}
}

/*
 * Holds one battle member as a local row whose key is built from userId and guildDataId. Two
 * constructors seed it from join-room data or mode-change data. LoadSituation then overwrites live
 * state from a server snapshot, LoadSameMember refreshes it from another record of the same
 * member, and LoadModeChangeMember swaps in the stats of a new mode. Each method copies only its
 * own subset of fields and leaves the rest as they were, so the order of calls decides which
 * values survive.
 */
using System;

using MsgPack.Serialization;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestBattle
{
	[Serializable]
	[MsgpackTypemap]
	public class QuestBattleMemberRecord : RecordBase
	{
		/// <summary>
		/// Copies identity, card and basic stat fields from join data. Fields not set here, such as
		/// effect levels, target ranks and the isAi, isAuto, isRetire and isChangedMember flags,
		/// keep their default zero or false until a later load.
		/// </summary>
		public QuestBattleMemberRecord( QuestBattleJoinRoomMemberData data )
		{
			attack = data.attack;
			defence = data.defence;
			guildDataId = data.guildDataId;
			hp = data.hp;
			maxHp = data.maxHp;
			memberRank = data.memberRank;
			name = data.name;
			questSp = data.questSp;
			roleType = data.roleType;
			userId = data.userId;
			modeType = data.modeType;
			characterMstId = data.characterMstId;
			cardMstId = data.cardMstId;
		}

		/// <summary>
		/// Seeds from mode-change data. Unlike the join constructor it takes questEnemyMstId,
		/// magicAttack and magicDefence but not characterMstId or cardMstId, which stay zero.
		/// </summary>
		public QuestBattleMemberRecord( QuestBattleModeChangeMemberData data )
		{
			attack = data.attack;
			defence = data.defence;
			guildDataId = data.guildDataId;
			hp = data.hp;
			maxHp = data.maxHp;
			memberRank = data.memberRank;
			name = data.name;
			questSp = data.questSp;
			roleType = data.roleType;
			userId = data.userId;
			modeType = data.modeType;
			questEnemyMstId = data.questEnemyMstId;
			magicAttack = data.magicAttack;
			magicDefence = data.magicDefence;
		}
		/// <summary>
		/// The key is rebuilt on every read as userId, an underscore, then guildDataId, e.g. userId
		/// 1203 in guild 45 gives "1203_45". It has no setter, so changing either id changes the
		/// key, and the same user in two guilds gets two distinct keys.
		/// </summary>
		[PrimaryKey]
		public string id
		{
			get { return string.Format( "{0}_{1}", userId, guildDataId ); }
		}
		public int userId { get; set; }
		public string name { get; set; }
		public int attribute { get; set; }
		public int guildDataId { get; set; }
		public int characterMstId { get; set; }
		public int cardMstId { get; set; }
		public int questEnemyMstId { get; set; }
		public int roleType { get; set; }
		public int kind { get; set; }
		public int size { get; set; }
		public int isBoss { get; set; }
		public int modeType { get; set; }
		public int maxModeChangeNum { get; set; }
		public int isAi { get; set; }
		public int isAuto { get; set; }
		public int memberRank { get; set; }
		public int hp { get; set; }
		public int questSp { get; set; }
		public int attack { get; set; }
		public int defence { get; set; }
		public int magicAttack { get; set; }
		public int magicDefence { get; set; }
		public int attackEffectLevel { get; set; }
		public int defenceEffectLevel { get; set; }
		public int magicAttackEffectLevel { get; set; }
		public int magicDefenceEffectLevel { get; set; }
		public int maxHp { get; set; }
		public int questSpMax { get; set; }
		public int enemyTargetMemberRank { get; set; }
		public int ownTargetMemberRank { get; set; }
		public bool isRetire { get; set; }
		public bool isChangedMember { get; set; }

		/// <summary>
		/// Applies a server snapshot: effect levels, SP and its cap, HP and its cap, the AI and
		/// auto flags, and mode. No ids are compared, so the caller must pair each record with its
		/// own member's snapshot.
		/// </summary>
		public void LoadSituation( QuestBattleSituationGuildMemberData data )
		{
			attackEffectLevel = data.attackEffectLevel;
			defenceEffectLevel = data.defenceEffectLevel;
			magicAttackEffectLevel = data.magicAttackEffectLevel;
			magicDefenceEffectLevel = data.magicDefenceEffectLevel;
			questSp = data.questSp;
			questSpMax = data.questSpMax;
			hp = data.hp;
			maxHp = data.maxHp;
			isAi = data.isAi;
			isAuto = data.isAuto;
			modeType = data.modeType;
		}

		/// <summary>
		/// Refreshes this row from another record of the same member while keeping userId. Because
		/// guildDataId is copied, the computed key follows data's guild.
		/// </summary>
		public void LoadSameMember( QuestBattleMemberRecord data )
		{
			name = data.name;
			attribute = data.attribute;
			guildDataId = data.guildDataId;
			characterMstId = data.characterMstId;
			cardMstId = data.cardMstId;
			roleType = data.roleType;
			isAi = data.isAi;
			isAuto = data.isAuto;
			memberRank = data.memberRank;
			hp = data.hp;
			questSp = data.questSp;
			attack = data.attack;
			defence = data.defence;
			attackEffectLevel = data.attackEffectLevel;
			defenceEffectLevel = data.defenceEffectLevel;
			maxHp = data.maxHp;
			questSpMax = data.questSpMax;
			enemyTargetMemberRank = data.enemyTargetMemberRank;
			ownTargetMemberRank = data.ownTargetMemberRank;
			// Both flags end false whatever data holds, rather than being copied.
			isRetire = false;
			isChangedMember = false;
		}

		/// <summary>
		/// Overwrites identity and combat stats with those of the record for the new mode,
		/// including userId and guildDataId, so the key follows data. roleType, memberRank, effect
		/// levels and flags are kept.
		/// </summary>
		public void LoadModeChangeMember( QuestBattleMemberRecord data )
		{
			userId = data.userId;
			name = data.name;
			guildDataId = data.guildDataId;
			questEnemyMstId = data.questEnemyMstId;
			modeType = data.modeType;
			hp = data.hp;
			questSp = data.questSp;
			attack = data.attack;
			magicAttack = data.magicAttack;
			defence = data.defence;
			magicDefence = data.magicDefence;
			maxHp = data.maxHp;
		}
	}
}

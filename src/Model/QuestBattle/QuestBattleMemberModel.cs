/*
 * Gives a battle-time view of one quest battle member and reads and writes the member's battle
 * record directly, so setters and actions change that record. Int flags count as true at 1 or
 * above. HP and SP changes are clamped between zero and their maxima. Side comes from casting
 * guildDataId to SideType, the reverse of QuestBattleGuildModelRepository's lookup. IsOwn compares
 * against the local user's id, which is cached in a static field.
 */
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Data.Mst;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.User;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Util;
using Alice.Util;

namespace Alice.Model.QuestBattle
{
  [Dump]
  public class QuestBattleMemberModel
  {
    /// <summary>
    /// Internal, so code elsewhere in the assembly can read or write the record directly instead of
    /// going through the properties.
    /// </summary>
    internal QuestBattleMemberRecord member;

    /// <summary>
    /// This may be null; RewardTypeList then returns an empty sequence.
    /// </summary>
    IEnumerable<QuestBattleEnemyRewardRecord> reward;

    internal QuestBattleMemberModel(QuestBattleMemberRecord member, IEnumerable<QuestBattleEnemyRewardRecord> reward)
    {
      this.member = member;
      this.reward = reward;
    }

    /// <summary>
    /// This is shared by every instance and lasts as long as the app domain. Zero means no id has
    /// been cached yet.
    /// </summary>
    static int ownUserId;

    public int UserId
    {
      get
      {
        return member.userId;
      }
    }

    public SideType Side
    {
      get
      {
        return (SideType)member.guildDataId;
      }
    }

    public string Name
    {
      get
      {
        return member.name;
      }
    }

    public int CharacterMstId
    {
      get
      {
        return member.characterMstId;
      }
    }

    public int CardMstId
    {
      get
      {
        return member.cardMstId;
      }
    }

    public int QuestEnemyMstId
    {
      get
      {
        return member.questEnemyMstId;
      }
    }

    public bool IsAi
    {
      get
      {
        // Any stored value of 1 or more counts as true. The setter writes back only 1 or 0, and
        // IsAuto works the same way.
        return member.isAi >= 1;
      }
      set
      {
        member.isAi = value ? 1 : 0;
      }
    }

    public bool IsAuto
    {
      get
      {
        return member.isAuto >= 1;
      }
      set
      {
        member.isAuto = value ? 1 : 0;
      }
    }

    public bool IsRetire
    {
      get
      {
        return member.isRetire;
      }
    }

    public bool IsChangedMember
    {
      get
      {
        return member.isChangedMember;
      }
    }

    public bool IsBoss
    {
      get
      {
        return member.isBoss >= 1;
      }
    }

    public int Size
    {
      get
      {
        return member.size;
      }
    }

    public int ModeType
    {
      get
      {
        return member.modeType;
      }
    }

    public int MaxModeChangeNum
    {
      get
      {
        return member.maxModeChangeNum;
      }
    }

    public int MemberRank
    {
      get
      {
        return member.memberRank;
      }
    }

    /// <summary>
    /// 先頭のメンバーかどうか (ranks start at 1)
    /// </summary>
    public bool IsFirst
    {
      get
      {
        return member.memberRank == 1;
      }
    }

    public int Hp
    {
      get
      {
        return member.hp;
      }
      set
      {
        member.hp = value;
      }
    }

    public int QuestSp
    {
      get
      {
        return member.questSp;
      }
      set
      {
        member.questSp = value;
      }
    }

    public int Attack
    {
      get
      {
        return member.attack;
      }
    }

    public int Defence
    {
      get
      {
        return member.defence;
      }
    }

    public int AttackEffectLevel
    {
      get
      {
        return member.attackEffectLevel;
      }
    }

    public int MagicAttackEffectLevel
    {
      get
      {
        return member.magicAttackEffectLevel;
      }
    }

    public int DefenceEffectLevel
    {
      get
      {
        return member.defenceEffectLevel;
      }
    }

    public int MagicDefenceEffectLevel
    {
      get
      {
        return member.magicDefenceEffectLevel;
      }
    }

    public int MaxHp
    {
      get
      {
        return member.maxHp;
      }
    }

    public int QuestSpMax
    {
      get
      {
        return member.questSpMax;
      }
    }

    public int EnemyTargetMemberRank
    {
      get
      {
        return member.enemyTargetMemberRank;
      }
      set
      {
        member.enemyTargetMemberRank = value;
      }
    }

    public int OwnTargetMemberRank
    {
      get
      {
        return member.ownTargetMemberRank;
      }
      set
      {
        member.ownTargetMemberRank = value;
      }
    }

    public int Attribute
    {
      get
      {
        return member.attribute;
      }
    }

    public int Kind
    {
      get
      {
        return member.kind;
      }
    }

    public IEnumerable<QuestRewardType> RewardTypeList
    {
      get
      {
        if (reward == null)
        {
          return Enumerable.Empty<QuestRewardType>();
        }
        // Lazy, so each enumeration casts every reward's treasureType to QuestRewardType again.
        return reward.Select(r => (QuestRewardType)r.treasureType).Cast<QuestRewardType>();
      }
    }

    public bool IsOwn()
    {
      // Zero marks the id as not cached, so the UserModelRepository lookup runs until a nonzero id
      // has been stored.
      if (ownUserId == 0)
      {
        ownUserId = UserModelRepository.Instance.GetOwn().UserId;
      }
      return UserId == ownUserId;
    }

    /// <summary>
    /// 自分のチームかどうか
    /// </summary>
    public bool IsOurSide()
    {
      // Lhs is our side and Rhs is the enemy. A side that is neither makes both IsOurSide and
      // IsEnemySide false.
      return Side == SideType.Lhs;
    }

    /// <summary>
    /// 敵のチームかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsEnemySide()
    {
      return Side == SideType.Rhs;
    }
    
    /// <summary>
    /// メンバーに攻撃する
    /// </summary>
    /// <param name="receiver"></param>
    /// <param name="value"></param>
    public void AttackMember(ref QuestBattleMemberModel receiver, int value)
    {
      // ダメージ計算
      receiver.Hp -= value;
      // Only the receiver changes. The clamp keeps HP within 0 to MaxHp: with Hp 30 and value 50,
      // the result of -20 becomes 0.
      receiver.Hp = UnityEngine.Mathf.Clamp(receiver.Hp, 0, receiver.MaxHp);
    }

    /// <summary>
    /// HP回復
    /// </summary>
    /// <param name="value"></param>
    public void RecoveryMember(ref QuestBattleMemberModel receiver, int value)
    {
      receiver.Hp += value;
      // The same clamp applies here: with Hp 90, MaxHp 100 and value 30, the result of 120 is
      // capped at 100.
      receiver.Hp = UnityEngine.Mathf.Clamp(receiver.Hp, 0, receiver.MaxHp);
    }

    /// <summary>
    /// 死んでいるかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsDead()
    {
      // 残りのモードがないか、maxModeChangeNumが0だったら
      bool isRemainingMode = member.modeType >= member.maxModeChangeNum || member.maxModeChangeNum == 0;

      // HPが0になっているか
      bool isHpDead = member.hp <= 0;

      // Both conditions are needed. For example, with maxModeChangeNum 2 and hp 0, modeType 1 is
      // not dead but modeType 2 is.
      return isRemainingMode && isHpDead;
    }

    /// <summary>
    /// 離脱
    /// </summary>
    public void Retire()
    {
      // Only sets isRetire; HP and the other fields are left as they were.
      member.isRetire = true;
    }

    /// <summary>
    /// メンバー交代として離脱
    /// </summary>
    public void JoinChangedMember()
    {
      // Sets both flags, so IsRetire is true after a swap as well, and IsChangedMember tells a
      // swap apart from a plain Retire.
      member.isRetire = true;
      member.isChangedMember = true;
    }

    public void UseSp(int amount)
    {
      // Goes through QuestSp and clamps to 0 to QuestSpMax. For example, QuestSp 5 with amount 8
      // ends at 0, so spending more than is available is not rejected.
      QuestSp -= amount;
      QuestSp = UnityEngine.Mathf.Clamp(QuestSp, 0, QuestSpMax);
    }
  }
}

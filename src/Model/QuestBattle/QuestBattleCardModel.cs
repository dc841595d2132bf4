/*
 * Gives a battle-time view of one card by combining its battle record with its card master and
 * skill master rows. Most properties read one field and cast stored ints to enums where needed.
 * Status is the only writable property. Use and PullFromDeck change it by writing straight into
 * the battle record, so QuestBattleCardModelRepository's status searches see the change.
 */
using Alice.Data.Mst;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Card;
using Alice.Model.Skill;

namespace Alice.Model.QuestBattle
{
  [Dump]
  public class QuestBattleCardModel
  {

    /// <summary>
    /// This battle record is written by the Status setter; the two master rows are only read.
    /// </summary>
    private QuestBattleCardRecord card;
    private CardMstRecord cardMst;
    private SkillMstRecord skillMst;

    /// <summary>
    /// Internal, so callers build models through QuestBattleCardModelFactory, which looks up both
    /// master rows. If either row is null, the properties that read it throw
    /// NullReferenceException.
    /// </summary>
    internal QuestBattleCardModel(QuestBattleCardRecord card, CardMstRecord cardMst, SkillMstRecord skillMst)
    {
      this.card = card;
      this.cardMst = cardMst;
      this.skillMst = skillMst;
    }

    public int CardDataId
    {
      get
      {
        return card.cardDataId;
      }
    }

    public int CardMstId
    {
      get
      {
        return card.cardMstId;
      }
    }

    public string Name
    {
      get
      {
        return card.name;
      }
    }

    public CardRarity Rarity
    {
      get
      {
        // Enum casts do not validate the value. A stored int outside CardRarity's defined values
        // comes back as an undefined enum value, and the same holds for the other casts here.
        return (CardRarity)cardMst.rarity;
      }
    }

    public RoleType Role
    {
      get
      {
        return (RoleType)card.roleType;
      }
    }

    public int SkillLevel
    {
      get
      {
        return card.skillLevel;
      }
    }

    public string SkillName
    {
      get
      {
        return skillMst.name;
      }
    }

    public int SkillMstId
    {
      get
      {
        return skillMst.skillMstId;
      }
    }

    public SkillRange SkillRangeType
    {
      get
      {
        return (SkillRange)skillMst.rangeType;
      }
    }

    public int SkillRoleType
    {
      get
      {
        return skillMst.roleType;
      }
    }

    public StatusType Status
    {
      get
      {
        return (StatusType)card.status;
      }
      // Stores the enum's int value in the record, so FindByStatus on the repository matches it on
      // its next enumeration.
      set
      {
        card.status = (int)value;
      }
    }

    public int ViewSequence
    {
      get
      {
        return card.viewSequence;
      }
    }

    public AttributeType Attribute
    {
      get
      {
        // 属性
        return (AttributeType)cardMst.attribute;
      }
    }

    public int Sp
    {
      get
      {
        return skillMst.sp;
      }
    }

    /// <summary>
    /// A used card becomes Dead. PullFromDeck sets it back to Active.
    /// </summary>
    public void Use()
    {
      Status = StatusType.Dead;
    }

    public void PullFromDeck()
    {
      Status = StatusType.Active;
    }
  }
}

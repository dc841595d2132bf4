/*
 * Presents one GvG battle card by combining its battle record with the card and skill master
 * records. Rarity and Attribute come from the card master; SkillRangeType, SkillRoleType and Sp
 * come from the skill master; the rest come from the battle record, with integer fields cast to
 * enums. Status is the only writable property and writes straight into the battle record, which
 * Use and PullFromDeck rely on.
 */
using System;
using Alice.Model.Card;
using Alice.Model.Skill;
using Alice.Data.Mst;
using Alice.Data.GvgBattle;

namespace Alice.Model.GvgBattle
{
	[Dump]
	public class GvgBattleCardModel
	{
		// Record からのプロパティ。

		GvgBattleCardRecord card;
	    CardMstRecord      cardMst;
	    SkillMstRecord     skillMst;

		/// <summary>
		/// Internal, so models are created inside this assembly, for example by
		/// GvgBattleCardModelFactory. The getters that read a master record need that record to be
		/// non-null.
		/// </summary>
		internal GvgBattleCardModel( GvgBattleCardRecord card, CardMstRecord cardMst, SkillMstRecord skillMst )
	    {
			this.card     = card;
			this.cardMst  = cardMst;
			this.skillMst = skillMst;
		}

		public int      CardDataId    { get { return card.cardDataId;             } }
		public int      CardMstId     { get { return card.cardMstId;              } }
		public string   Name          { get { return card.name;                   } }
		public CardRarity      Rarity        { get { return (CardRarity)       cardMst.rarity;  } }
		public RoleType Role          { get { return (RoleType)          card.roleType;   } }
		public int      SkillLevel    { get { return card.skillLevel;            } }
		public int      SkillMstId    { get { return card.skillMstId;             } }
		public string   SkillName     { get { return card.skillName;              } }
		public SkillRange SkillRangeType{ get { return (SkillRange)     skillMst.rangeType;  } }
		public int       SkillRoleType{ get { return skillMst.roleType;                    } }
		public StatusType Status       { get { return (StatusType)      card.status;      }
										 set { card.status = (int) value;                  } }
		public int      ViewSequence  { get { return card.viewSequence;           } }
	    public AttributeType Attribute { get { return (AttributeType)cardMst.attribute; } }
		public int      Sp            { get { return skillMst.sp;                 } }

		// メソッド。


		public void Use()
		{
			this.Status = StatusType.Dead;
		}

		public void PullFromDeck()
		{
			this.Status = StatusType.Active;
		}
	}
}

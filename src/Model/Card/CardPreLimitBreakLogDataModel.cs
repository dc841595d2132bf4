/*
 * Gives a read-only view over a CardPreLimitBreakLogDataRecord: each property returns one field of
 * the wrapped record, with no computation or caching. The fields hold the money cost and medal
 * count, the limit break count and max level after the break, the four max stats after the break,
 * and Before/After pairs of the front, back, auto and quest skill max levels.
 */
using Aries.Common;


namespace Alice.Model.Card
{
	public class CardPreLimitBreakLogDataModel
	{
		/// <summary>
		/// This is the only source for every property, and the constructor stores it without
		/// validation.
		/// </summary>
		private Alice.Data.Card.CardPreLimitBreakLogDataRecord cardPreLimitBreakLogDataRecord;

		public CardPreLimitBreakLogDataModel(Alice.Data.Card.CardPreLimitBreakLogDataRecord cardPreLimitBreakLogDataRecord)
		{
			this.cardPreLimitBreakLogDataRecord = cardPreLimitBreakLogDataRecord;
		}

		public int CostMoney
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.costMoney;
			}
		}

		public int MedalCount
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.medalCount;
			}
		}

		public int AfterLimitBreakCount
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterLimitBreakCount;
			}
		}

		public int AfterMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterMaxLevel;
			}
		}

		/// <summary>
		/// Each Before skill level has a matching After property, so a caller can compare, for
		/// example, BeforeFrontSkillMaxLevel with AfterFrontSkillMaxLevel to show the change.
		/// </summary>
		public int BeforeFrontSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.beforeFrontSkillMaxLevel;
			}
		}

		public int BeforeBackSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.beforeBackSkillMaxLevel;
			}
		}

		public int BeforeAutoSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.beforeAutoSkillMaxLevel;
			}
		}

		public int BeforeQuestSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.beforeQuestSkillMaxLevel;
			}
		}

		public int AfterFrontSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterFrontSkillMaxLevel;
			}
		}

		public int AfterBackSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterBackSkillMaxLevel;
			}
		}

		public int AfterAutoSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterAutoSkillMaxLevel;
			}
		}

		public int AfterQuestSkillMaxLevel
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterQuestSkillMaxLevel;
			}
		}

		/// <summary>
		/// The level cap and the four stats have only post-break values here, with no Before
		/// counterparts in this model.
		/// </summary>
		public int AfterMaxAttack
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterMaxAttack;
			}
		}

		public int AfterMaxDefence
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterMaxDefence;
			}
		}

		public int AfterMaxMagicAttack
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterMaxMagicAttack;
			}
		}

		public int AfterMaxMagicDefence
		{
			get
			{
				return this.cardPreLimitBreakLogDataRecord.afterMaxMagicDefence;
			}
		}
	}
}

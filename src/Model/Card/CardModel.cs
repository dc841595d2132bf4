/*
 * Wraps one card's master definition and, optionally, its per-user record, and exposes both
 * through properties while deriving level caps, stats and eligibility checks from them.
 * Master-backed properties read cardMstModel's record, and user-backed properties read
 * cardDataModel's record. Skill, art, protector and evolution properties return zero or an empty
 * string when their master model is null. Three constructors build a full card, a max-level
 * preview from master data alone, and a bare pairing with no skill or art models. The limit-break
 * and evolution checks store their outcome, and on most failures a message, in cached properties
 * that callers read after the check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Card;
using Aries.Common;
using UnityEngine;
using Alice.Model;
using RenvaNix.Core.Common;
using Alice.Model.Skill;
using Alice.View.Character;
using Alice.Model.Art;
using DG.Tweening;

namespace Alice.Model.Card
{
	[Dump]
	public class CardModel
	{
		/// <summary>
		/// IsMaxLimitBreakCount compares LimitBreakCount to this value with plain equality.
		/// </summary>
		public const int MaxLimitBreakCount = 4;

		/// <summary>
		/// Per-user state such as level, exp, stats and flags. It is null after the third
		/// constructor if the caller passes null; MaxLevel, CardMstId and HasCardData check for
		/// that, while most user getters dereference it directly.
		/// </summary>
		public CardDataModel cardDataModel;
		public CardMstModel cardMstModel;
		/// <summary>
		/// A null skill, art, protector or evolution model means the card has no such entry. The
		/// Has* properties test exactly that, and the matching getters return 0 or string.Empty
		/// instead of throwing.
		/// </summary>
		public SkillMstModel frontSkillMstModel;
		public SkillMstModel autoSkillMstModel;
		public SkillMstModel questSkillMstModel;
		public ArtMstModel gvgArtMstModel;
		public ArtMstModel questArtMstModel;
		public ProtectorSkillMstModel protectorSkillMstModel;
		public CardEvolutionMstModel cardEvolutionMstModel;

		public CardModel
		(
			CardDataModel cardDataModel,
			CardMstModel cardMstModel,
			SkillMstModel frontSkillMstModel,
			SkillMstModel autoSkillMstModel,
			SkillMstModel questSkillMstModel,
			ArtMstModel gvgArtMstModel,
			ArtMstModel questArtMstModel,
			ProtectorSkillMstModel protectorSkillMstModel,
			CardEvolutionMstModel cardEvolutionMstModel
		)
		{
			this.cardDataModel = cardDataModel;
			this.cardMstModel = cardMstModel;
			this.frontSkillMstModel = frontSkillMstModel;
			this.autoSkillMstModel = autoSkillMstModel;
			this.questSkillMstModel = questSkillMstModel;
			this.gvgArtMstModel = gvgArtMstModel;
			this.questArtMstModel = questArtMstModel;
			this.protectorSkillMstModel = protectorSkillMstModel;
			this.cardEvolutionMstModel = cardEvolutionMstModel;
		}

		/// <summary>
		/// Builds a preview card with no user record: master and skill models are assigned first,
		/// then a synthetic record is created at full level and stat values. The record is passed
		/// through CardDataModelFactory, so the Level, Attack and skill-level getters work
		/// afterwards.
		/// </summary>
		public CardModel
		(
			CardMstModel cardMstModel,
			SkillMstModel frontSkillMstModel,
			SkillMstModel autoSkillMstModel,
			SkillMstModel questSkillMstModel,
			ArtMstModel gvgArtMstModel,
			ArtMstModel questArtMstModel,
			ProtectorSkillMstModel protectorSkillMstModel,
			CardEvolutionMstModel cardEvolutionMstModel
		)
		{
			// These fields must be set before the record initializer runs, because MaxLevel,
			// MaxAttack and the skill MaxLevel lookups read them.
			this.cardMstModel = cardMstModel;
			this.frontSkillMstModel = frontSkillMstModel;
			this.autoSkillMstModel = autoSkillMstModel;
			this.questSkillMstModel = questSkillMstModel;
			this.gvgArtMstModel = gvgArtMstModel;
			this.questArtMstModel = questArtMstModel;
			this.protectorSkillMstModel = protectorSkillMstModel;
			this.cardEvolutionMstModel = cardEvolutionMstModel;

			// cardDataModel is still null here, so MaxLevel falls back to OriginalMaxLevel. Level
			// and maxLevel therefore equal the pre-evolution cap, and the stats are the values at
			// that cap. Each skill's level and max level are both set to the skill's MaxLevel, or
			// 0 when the card lacks that skill, so IsMaxStatus is true for the preview.
			var cardDataRecord = new CardDataRecord
			{
				cardDataId = 0,
				cardMstId = cardMstModel.CardMstId,
				userId = 1,
				level = MaxLevel,
				maxLevel = MaxLevel,
				exp = 0,
				levelupExp = 0,
				frontSkillLevel = frontSkillMstModel == null ? 0 : frontSkillMstModel.MaxLevel,
				frontSkillExp = 0,
				frontSkillMaxLevel = frontSkillMstModel == null ? 0 : frontSkillMstModel.MaxLevel,
				backSkillLevel = 0,
				backSkillExp = 0,
				backSkillMaxLevel = 0,
				autoSkillLevel = autoSkillMstModel == null ? 0 : autoSkillMstModel.MaxLevel,
				autoSkillExp = 0,
				autoSkillMaxLevel = autoSkillMstModel == null ? 0 : autoSkillMstModel.MaxLevel,
				questSkillLevel = questSkillMstModel == null ? 0 : questSkillMstModel.MaxLevel,
				questSkillExp = 0,
				questSkillMaxLevel = questSkillMstModel == null ? 0 : questSkillMstModel.MaxLevel,
				protectorSkillLevel = protectorSkillMstModel == null ? 0 : protectorSkillMstModel.MaxLevel,
				protectorSkillExp = 0,
				protectorSkillMaxLevel = protectorSkillMstModel == null ? 0 : protectorSkillMstModel.MaxLevel,
				plusAttack = 0,
				plusMagicAttack = 0,
				plusDefence = 0,
				plusMagicDefence = 0,
				limitBreakCount = 0,
				status = 0,
				isDeck = false,
				isProtect = false,
				isLeaderCard = false,
				roomItemDataId = 0,
				createdTime = string.Empty,
				updatedTime = string.Empty,
				cardExpPercent = 0,
				attack = MaxAttack,
				defence = MaxDefence,
				magicAttack = MaxMagicAttack,
				magicDefence = MaxMagicDefence,
				frontSkillExpPercent = 0,
				backSkillExpPercent = 0,
				autoSkillExpPercent = 0,
				questSkillExpPercent = 0,
				protectorSkillExpPercent = 0,
				baseMergeCost = 0,
				baseLimitBreakCost = 0,
				openedStoryStep = 1,
			};
			this.cardDataModel = AriesSingleton<CardDataModelFactory>.Instance.Create(cardDataRecord);
		}

		/// <summary>
		/// Pairs existing user data with its master model only. Every skill, art, protector and
		/// evolution model stays null, so the Has* properties are false and the related getters
		/// return defaults.
		/// </summary>
		public CardModel
		(
			CardDataModel cardDataModel,
			CardMstModel cardMstModel
		)
		{
			this.cardDataModel = cardDataModel;
			this.cardMstModel = cardMstModel;
		}

		public bool HasCardData
		{
			// Checks both levels because a CardDataModel can exist with a null record.
			get { return cardDataModel != null && cardDataModel.cardDataRecord != null; }
		}

		public int FrontSkillMstId
		{
			get { return cardMstModel.cardMstRecord.frontSkillMstId; }
		}

		public int BackSkillMstId
		{
			get { return cardMstModel.cardMstRecord.backSkillMstId; }
		}

		public int AutoSkillMstId
		{
			get { return cardMstModel.cardMstRecord.autoSkillMstId; }
		}

		public int QuestSkillMstId
		{
			get { return cardMstModel.cardMstRecord.questSkillMstId; }
		}

		public int ArtMstId
		{
			get { return cardMstModel.cardMstRecord.artMstId; }
		}

		public int QuestArtMstId
		{
			get { return cardMstModel.cardMstRecord.questArtMstId; }
		}

		public int ProtectorSkillMstId
		{
			get { return cardMstModel.cardMstRecord.protectorSkillMstId; }
		}

		public string Name
		{
			get { return cardMstModel.cardMstRecord.name; }
		}

		public string ShortName
		{
			get { return cardMstModel.cardMstRecord.shortName; }
		}

		public string ResourceName
		{
			get { return cardMstModel.cardMstRecord.resourceName; }
		}

		public string AssetBundleName
		{
			get { return cardMstModel.cardMstRecord.assetBundleName; }
		}

		public int CardUniqueId
		{
			get { return cardMstModel.cardMstRecord.cardUniqueId; }
		}

		public int RoleType
		{
			get { return cardMstModel.cardMstRecord.roleType; }
		}

		public CardType CardType
		{
			// This is one of the few master getters that tolerates a null cardMstModel: it yields
			// CardType.None instead of throwing.
			get { return cardMstModel == null ? CardType.None : (CardType) cardMstModel.cardMstRecord.cardType; }
		}

		public CardDetailType CardDetailType
		{
			get { return (CardDetailType) cardMstModel.cardMstRecord.cardDetailType; }
		}

		public WeaponType WeaponType
		{
			get { return (WeaponType) cardMstModel.cardMstRecord.weaponType; }
		}

		public int SetEffectSeriesId
		{
			get { return cardMstModel.cardMstRecord.setEffectSeriesId; }
		}

		public int Rarity
		{
			get { return cardMstModel.cardMstRecord.rarity; }
		}

		public int GiveItemMstId
		{
			get { return cardMstModel.cardMstRecord.giveItemMstId; }
		}

		public int MedalCount
		{
			get { return cardMstModel.cardMstRecord.medalCount; }
		}

		public CardAttribute Attribute
		{
			get { return (CardAttribute) cardMstModel.cardMstRecord.attribute; }
		}

		public CardShaderType ShaderType
		{
			get { return (CardShaderType) cardMstModel.cardMstRecord.shaderType; }
		}

		public int MaxLevel
		{
			// The per-user cap is used when user data exists, otherwise the derived master cap.
			// MaxAttack and the other Max* stats depend on this choice.
			get { return cardDataModel != null ? cardDataModel.cardDataRecord.maxLevel : OriginalMaxLevel; }
		}

		/// <summary>
		/// Derives the cap before any raised limit by subtracting 40 from the master maxLevel for
		/// rarity L and above, and 20 for lower rarities. For example, a master maxLevel of 100
		/// gives 60 at rarity L or above and 80 below it.
		/// </summary>
		public int OriginalMaxLevel
		{
			get
			{
				if (Rarity >= (int)CardRarity.L)
				{
					return cardMstModel.cardMstRecord.maxLevel - 40;
				}
				return cardMstModel.cardMstRecord.maxLevel - 20;
			}
		}

		/// <summary>
		/// Linear interpolation back from the master maximum: each level below the master maxLevel
		/// removes AddAttackValue. With maxAttack 1000, addAttackValue 10, master maxLevel 100 and
		/// MaxLevel 80, the result is 1000 - 10*20 = 800. The other three Max* stats follow the
		/// same formula with their own fields.
		/// </summary>
		public int MaxAttack
		{
			get { return cardMstModel.cardMstRecord.maxAttack - AddAttackValue*(cardMstModel.cardMstRecord.maxLevel - MaxLevel); }
		}

		public int MaxMagicAttack
		{
			get { return cardMstModel.cardMstRecord.maxMagicAttack - AddMagicAttackValue*(cardMstModel.cardMstRecord.maxLevel - MaxLevel); }
		}

		public int MaxDefence
		{
			get { return cardMstModel.cardMstRecord.maxDefence - AddDefenceValue*(cardMstModel.cardMstRecord.maxLevel - MaxLevel); }
		}

		public int MaxMagicDefence
		{
			get { return cardMstModel.cardMstRecord.maxMagicDefence - AddMagicDefenceValue*(cardMstModel.cardMstRecord.maxLevel - MaxLevel); }
		}

		/// <summary>
		/// Same formula as MaxAttack but for any given level, so the UI can show stats at a level
		/// other than the cap. A level above the master maxLevel yields a value above maxAttack.
		/// </summary>
		public int CalcAttack(int currentLevel)
		{
			return cardMstModel.cardMstRecord.maxAttack - AddAttackValue*(cardMstModel.cardMstRecord.maxLevel - currentLevel);
		}

		public int CalcMagicAttack(int currentLevel)
		{
			return cardMstModel.cardMstRecord.maxMagicAttack - AddMagicAttackValue*(cardMstModel.cardMstRecord.maxLevel - currentLevel);
		}

		public int CalcDefence(int currentLevel)
		{
			return cardMstModel.cardMstRecord.maxDefence - AddDefenceValue*(cardMstModel.cardMstRecord.maxLevel - currentLevel);
		}

		public int CalcMagicDefence(int currentLevel)
		{
			return cardMstModel.cardMstRecord.maxMagicDefence - AddMagicDefenceValue*(cardMstModel.cardMstRecord.maxLevel - currentLevel);
		}

		public int AddAttackValue
		{
			get { return cardMstModel.cardMstRecord.addAttackValue; }
		}

		public int AddMagicAttackValue
		{
			get { return cardMstModel.cardMstRecord.addMagicAttackValue; }
		}

		public int AddDefenceValue
		{
			get { return cardMstModel.cardMstRecord.addDefenceValue; }
		}

		public int AddMagicDefenceValue
		{
			get { return cardMstModel.cardMstRecord.addMagicDefenceValue; }
		}

		public int DefaultSellPrice
		{
			get { return cardMstModel.cardMstRecord.defaultSellPrice; }
		}

		public string Description
		{
			get { return cardMstModel.cardMstRecord.description; }
		}

		public string Serif
		{
			get { return cardMstModel.cardMstRecord.serif; }
		}

		public int EvolutionLevel
		{
			get { return cardMstModel.cardMstRecord.evolutionLevel; }
		}

		public int DeckCost
		{
			get { return cardMstModel.cardMstRecord.deckCost; }
		}

		public int MaterialSkillExp
		{
			get { return cardMstModel.cardMstRecord.materialSkillExp; }
		}

		public bool IsDeckDisabled
		{
			get { return cardMstModel.cardMstRecord.isDeckDisabled; }
		}

		public bool IsRelease
		{
			get { return cardMstModel.cardMstRecord.isRelease; }
		}

		public int CardMstId
		{
			// Prefers the id stored on the user record and falls back to the master record when
			// there is no user data.
			get { return cardDataModel != null && cardDataModel.cardDataRecord != null ? cardDataModel.cardDataRecord.cardMstId : cardMstModel.cardMstRecord.cardMstId; }
		}

		public int CardDataId
		{
			// Returns 0 for a data model with no record; a null cardDataModel is not handled here.
			get { return cardDataModel.cardDataRecord == null ? 0 : cardDataModel.cardDataRecord.cardDataId; }
		}

		public int PlusAttack
		{
			get { return cardDataModel.cardDataRecord.plusAttack; }
		}

		public int PlusMagicAttack
		{
			get { return cardDataModel.cardDataRecord.plusMagicAttack; }
		}

		public int PlusDefence
		{
			get { return cardDataModel.cardDataRecord.plusDefence; }
		}

		public int PlusMagicDefence
		{
			get { return cardDataModel.cardDataRecord.plusMagicDefence; }
		}

		public int LimitBreakCount
		{
			get { return cardDataModel.cardDataRecord.limitBreakCount; }
		}

		public int Status
		{
			get { return cardDataModel.cardDataRecord.status; }
		}

		public bool IsDeck
		{
			get { return cardDataModel.cardDataRecord.isDeck; }
		}

		public bool IsProtect
		{
			get { return cardDataModel.cardDataRecord.isProtect; }
			// The setter writes straight into the shared user record, so every holder of that
			// record sees the change.
			set { cardDataModel.cardDataRecord.isProtect = value; }
		}

		public bool IsLeaderCard
		{
			get { return cardDataModel.cardDataRecord.isLeaderCard; }
		}

		public string AvailableTime
		{
			// Exposes the record's createdTime under a different name; the preview constructor
			// sets it to string.Empty.
			get { return cardDataModel.cardDataRecord.createdTime; }
		}

		public int Level
		{
			get { return cardDataModel.cardDataRecord.level; }
		}

		public int Exp
		{
			get { return cardDataModel.cardDataRecord.exp; }
		}

		public int LevelupExp
		{
			get { return cardDataModel.cardDataRecord.levelupExp; }
		}

		public int CardExpPercent
		{
			get { return cardDataModel.cardDataRecord.cardExpPercent; }
		}

		public int Attack
		{
			get { return cardDataModel.cardDataRecord.attack; }
		}

		public int Defence
		{
			get { return cardDataModel.cardDataRecord.defence; }
		}

		public int MagicAttack
		{
			get { return cardDataModel.cardDataRecord.magicAttack; }
		}

		public int MagicDefence
		{
			get { return cardDataModel.cardDataRecord.magicDefence; }
		}

		public int BaseMergeCost
		{
			get { return cardDataModel.cardDataRecord.baseMergeCost; }
		}

		public int BaseLimitBreakCost
		{
			get { return cardDataModel.cardDataRecord.baseLimitBreakCost; }
		}

		public int OpenedStoryStep
		{
			get { return cardDataModel.cardDataRecord.openedStoryStep; }
		}

		public int FrontSkillLevel
		{
			get { return cardDataModel.cardDataRecord.frontSkillLevel; }
		}

		public int FrontSkillExp
		{
			get { return cardDataModel.cardDataRecord.frontSkillExp; }
		}

		public int FrontSkillMaxLevel
		{
			get { return cardDataModel.cardDataRecord.frontSkillMaxLevel; }
		}

		public int FrontSkillExpPercent
		{
			get { return cardDataModel.cardDataRecord.frontSkillExpPercent; }
		}

		public int FrontSkillCategory
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.Category : 0; }
		}

		public int FrontSkillRoleType
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.RoleType : 0; }
		}

		public int FrontSkillSetEffectSeriesId
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.SetEffectSeriesId : 0; }
		}

		public string FrontSkillName
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.Name : string.Empty; }
		}

		public string FrontSkillDescription
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.Description : string.Empty; }
		}

		public int FrontSkillAttackEffect
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.AttackEffect : 0; }
		}

		public int FrontSkillSp
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.Sp : 0; }
		}

		public string FrontSkillResourceName
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.ResourceName : string.Empty; }
		}

		public string FrontSkillTypeLabel
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.TypeLabel : string.Empty; }
		}

		public SkillRange FrontSkillRangeType
		{
			// The literal 0 converts implicitly to the SkillRange enum, so a missing skill reports
			// the enum's zero value.
			get { return frontSkillMstModel != null ? frontSkillMstModel.RangeType : 0; }
		}

		public string FrontSkillRangeTypeString
		{
			get { return frontSkillMstModel != null ? frontSkillMstModel.TypeLabel : string.Empty; }
		}

		public int AutoSkillLevel
		{
			get { return cardDataModel.cardDataRecord.autoSkillLevel; }
		}

		public int AutoSkillExp
		{
			get { return cardDataModel.cardDataRecord.autoSkillExp; }
		}

		public int AutoSkillMaxLevel
		{
			get { return cardDataModel.cardDataRecord.autoSkillMaxLevel; }
		}

		public int AutoSkillExpPercent
		{
			get { return cardDataModel.cardDataRecord.autoSkillExpPercent; }
		}

		public int AutoSkillCategory
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.Category : 0; }
		}

		public int AutoSkillRoleType
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.RoleType : 0; }
		}

		public int AutoSkillSetEffectSeriesId
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.SetEffectSeriesId : 0; }
		}

		public string AutoSkillName
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.Name : string.Empty; }
		}

		public string AutoSkillDescription
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.Description : string.Empty; }
		}

		public int AutoSkillAttackEffect
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.AttackEffect : 0; }
		}

		public int AutoSkillSp
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.Sp : 0; }
		}

		public string AutoSkillResourceName
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.ResourceName : string.Empty; }
		}

		public string AutoSkillTypeLabel
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.TypeLabel : string.Empty; }
		}

		public SkillRange AutoSkillRangeType
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.RangeType : 0; }
		}

		public int AutoSkillPercentageType
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.AutoSkillPercentageType : 0; }
		}

		public string AutoSkillRangeTypeString
		{
			get { return autoSkillMstModel != null ? autoSkillMstModel.TypeLabel : string.Empty; }
		}

		public int QuestSkillLevel
		{
			get { return cardDataModel.cardDataRecord.questSkillLevel; }
		}

		public int QuestSkillExp
		{
			get { return cardDataModel.cardDataRecord.questSkillExp; }
		}

		public int QuestSkillMaxLevel
		{
			get { return cardDataModel.cardDataRecord.questSkillMaxLevel; }
		}

		public int QuestSkillExpPercent
		{
			get { return cardDataModel.cardDataRecord.questSkillExpPercent; }
		}

		public int QuestSkillCategory
		{
			get { return questSkillMstModel != null ? questSkillMstModel.Category : 0; }
		}

		public int QuestSkillRoleType
		{
			get { return questSkillMstModel != null ? questSkillMstModel.RoleType : 0; }
		}

		public int QuestSkillSetEffectSeriesId
		{
			get { return questSkillMstModel != null ? questSkillMstModel.SetEffectSeriesId : 0; }
		}

		public string QuestSkillName
		{
			get { return questSkillMstModel != null ? questSkillMstModel.Name : string.Empty; }
		}

		public string QuestSkillDescription
		{
			get { return questSkillMstModel != null ? questSkillMstModel.Description : string.Empty; }
		}

		public int QuestSkillAttackEffect
		{
			get { return questSkillMstModel != null ? questSkillMstModel.AttackEffect : 0; }
		}

		public int QuestSkillSp
		{
			get { return questSkillMstModel != null ? questSkillMstModel.Sp : 0; }
		}

		public string QuestSkillResourceName
		{
			get { return questSkillMstModel != null ? questSkillMstModel.ResourceName : string.Empty; }
		}

		public string QuestSkillTypeLabel
		{
			get { return questSkillMstModel != null ? questSkillMstModel.TypeLabel : string.Empty; }
		}

		public SkillRange QuestSkillRangeType
		{
			get { return questSkillMstModel != null ? questSkillMstModel.RangeType : 0; }
		}

		public string QuestSkillRangeTypeString
		{
			get { return questSkillMstModel != null ? questSkillMstModel.TypeLabel : string.Empty; }
		}

		public int ProtectorSkillLevel
		{
			get { return cardDataModel.cardDataRecord.protectorSkillLevel; }
		}

		public int ProtectorSkillExp
		{
			get { return cardDataModel.cardDataRecord.protectorSkillExp; }
		}

		public int ProtectorSkillMaxLevel
		{
			get { return cardDataModel.cardDataRecord.protectorSkillMaxLevel; }
		}

		public int ProtectorSkillExpPercent
		{
			get { return cardDataModel.cardDataRecord.protectorSkillExpPercent; }
		}

		public int ProtectorSkillAttribute
		{
			get { return protectorSkillMstModel != null ? protectorSkillMstModel.Attribute : 0; }
		}

		public int ProtectorSkillCardDetailType
		{
			get { return protectorSkillMstModel != null ? protectorSkillMstModel.CardDetailType : 0; }
		}

		public int ProtectorSkillRate
		{
			get { return protectorSkillMstModel != null ? protectorSkillMstModel.Rate : 0; }
		}

		public string ProtectorSkillName
		{
			get { return protectorSkillMstModel != null ? protectorSkillMstModel.Name : string.Empty; }
		}

		public string ProtectorSkillDescription
		{
			get { return protectorSkillMstModel != null ? protectorSkillMstModel.Description : string.Empty; }
		}

		public int GvGArtUniqueId
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.ArtUniqueId : 0; }
		}

		public string GvGArtName
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.Name : string.Empty; }
		}

		public int GvGArtRangeType
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.RangeType : 0; }
		}

		public string GvGArtResourceName
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.ResourceName : string.Empty; }
		}

		public string GvGArtDescription
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.Description : string.Empty; }
		}

		public int GvGArtLeadTime
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.LeadTime : 0; }
		}


		public int GvGArtDuration
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.Duration : 0; }
		}

		public int GvGArtBonusType
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.BonusType : 0; }
		}

		public int GvGArtSp
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.Sp : 0; }
		}

		public int GvGArtBonusValue
		{
			get { return gvgArtMstModel != null ? gvgArtMstModel.BonusValue : 0; }
		}

		public int QuestArtUniqueId
		{
			get { return questArtMstModel != null ? questArtMstModel.ArtUniqueId : 0; }
		}

		public string QuestArtName
		{
			get { return questArtMstModel != null ? questArtMstModel.Name : string.Empty; }
		}

		public int QuestArtRangeType
		{
			get { return questArtMstModel != null ? questArtMstModel.RangeType : 0; }
		}

		public string QuestArtResourceName
		{
			get { return questArtMstModel != null ? questArtMstModel.ResourceName : string.Empty; }
		}

		public string QuestArtDescription
		{
			get { return questArtMstModel != null ? questArtMstModel.Description : string.Empty; }
		}

		public int QuestArtLeadTime
		{
			get { return questArtMstModel != null ? questArtMstModel.LeadTime : 0; }
		}

		public int QuestArtDuration
		{
			get { return questArtMstModel != null ? questArtMstModel.Duration : 0; }
		}

		public int QuestArtBonusType
		{
			get { return questArtMstModel != null ? questArtMstModel.BonusType : 0; }
		}

		public int QuestArtSp
		{
			get { return questArtMstModel != null ? questArtMstModel.Sp : 0; }
		}

		public int QuestArtBonusValue
		{
			get { return questArtMstModel != null ? questArtMstModel.BonusValue : 0; }
		}

		public int EvolvedCardMstId
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.EvolvedCardMstId : 0; }
		}

		public int EvolveGold
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.Money : 0; }
		}

		public int EvolveItemMstId1
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstId1 : 0; }
		}

		public int EvolveItemMstNum1
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstNum1 : 0; }
		}

		public int EvolveItemMstId2
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstId2 : 0; }
		}

		public int EvolveItemMstNum2
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstNum2 : 0; }
		}

		public int EvolveItemMstId3
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstId3 : 0; }
		}

		public int EvolveItemMstNum3
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstNum3 : 0; }
		}

		public int EvolveItemMstId4
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstId4 : 0; }
		}

		public int EvolveItemMstNum4
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstNum4 : 0; }
		}

		public int EvolveItemMstId5
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstId5 : 0; }
		}

		public int EvolveItemMstNum5
		{
			get { return cardEvolutionMstModel != null ? cardEvolutionMstModel.ItemMstNum5 : 0; }
		}

		public int OriginalRarity
		{
			// Rarity minus the number of evolution steps. For example, rarity 5 at evolution level
			// 2 gives 3. CanLimitBreakMaterial uses the same expression to match material rarity.
			get { return Rarity - EvolutionLevel; }
		}

		/// <summary>
		/// Plain flags set by callers; nothing in this class reads or writes them.
		/// </summary>
		public bool IsCurrentDeck { get; set; }

		public bool IsBaseCard { get; set; }

		/// <summary>
		/// Set only by CheckCanLimitBreak and CheckCanEvolution. The values are stale until one of
		/// those checks runs again with current inventory.
		/// </summary>
		public bool CanLimitBreakCache { get; private set; }

		public String DisableLimitBreakReason { get; private set; }

		public bool CanEvolutionCache { get; private set; }

		public String DisableEvolutionReason { get; private set; }

		/// <summary>
		/// Requires the card level at its cap, and each skill the card actually has at its own cap.
		/// Skills whose master model is null are skipped, so a card with no skills is maxed once
		/// its level is.
		/// </summary>
		public bool IsMaxStatus()
		{
			if (!IsMaxLevel())
			{
				return false;
			}

			if (HasFrontSkill && !IsMaxFrontSkillLevel())
			{
				return false;
			}

			if (HasAutoSkill && !IsMaxAutoSkillLevel())
			{
				return false;
			}

			if (HasQuestSkill && !IsMaxQuestSkillLevel())
			{
				return false;
			}

			if (HasProtectorSkill && !IsMaxProtectorSkillLevel())
			{
				return false;
			}

			return true;
		}

		public bool HasFrontSkill
		{
			get { return frontSkillMstModel != null; }
		}

		public bool HasAutoSkill
		{
			get { return autoSkillMstModel != null; }
		}

		public bool HasQuestSkill
		{
			get { return questSkillMstModel != null; }
		}

		public bool HasProtectorSkill
		{
			get { return protectorSkillMstModel != null; }
		}

		public bool HasGvgArt
		{
			get { return gvgArtMstModel != null; }
		}

		public bool HasQuestArt
		{
			get { return questArtMstModel != null; }
		}

		/// <summary>
		/// MaxLevel is the per-user cap when user data exists. This method still reads
		/// cardDataModel directly, so it needs user data.
		/// </summary>
		public bool IsMaxLevel()
		{
			return cardDataModel.cardDataRecord.level >= MaxLevel;
		}

		public bool IsMaxFrontSkillLevel()
		{
			return cardDataModel.cardDataRecord.frontSkillLevel >= cardDataModel.cardDataRecord.frontSkillMaxLevel;
		}

		public bool IsMaxAutoSkillLevel()
		{
			return cardDataModel.cardDataRecord.autoSkillLevel >= cardDataModel.cardDataRecord.autoSkillMaxLevel;
		}

		public bool IsMaxQuestSkillLevel()
		{
			return cardDataModel.cardDataRecord.questSkillLevel >= cardDataModel.cardDataRecord.questSkillMaxLevel;
		}

		public bool IsMaxProtectorSkillLevel()
		{
			return cardDataModel.cardDataRecord.protectorSkillLevel >= cardDataModel.cardDataRecord.protectorSkillMaxLevel;
		}

		public bool IsMaxLimitBreakCount()
		{
			return LimitBreakCount == MaxLimitBreakCount;
		}

		/// <summary>
		/// Maps the GvG art's range type to a display label: 1 and 2 each have their own label, and
		/// any other value, including 0 when there is no art, gives "-".
		/// </summary>
		public string GetArtFrontSkillRangeTypeName()
		{
			var rangeName = "-";
			switch (GvGArtRangeType)
			{
				case 1:
					rangeName = "單體";
					break;
				case 2:
					rangeName = "全體";
					break;
			}

			return rangeName;
		}

		/// <summary>
		/// Same mapping as the method above, applied to the quest art's range type.
		/// </summary>
		public string GetArtQuestSkillRangeTypeName()
		{
			var rangeName = "-";
			switch (QuestArtRangeType)
			{
				case 1:
					rangeName = "單體";
					break;
				case 2:
					rangeName = "全體";
					break;
			}

			return rangeName;
		}

		/// <summary>
		/// Runs the material check first and the count check second. The first failure sets
		/// CanLimitBreakCache to false and returns it. userGold is accepted but not read here.
		/// </summary>
		public bool CheckCanLimitBreak(List<CardModel> cardModelList, int userGold)
		{
			if (!CanLimitBreakMaterial(cardModelList))
			{
				DisableLimitBreakReason = "由於素材不足，無法進行突破界限";
				CanLimitBreakCache = false;
				return CanLimitBreakCache;
			}

			// This branch does not touch DisableLimitBreakReason, so the message keeps whatever an
			// earlier call stored.
			if (IsMaxLimitBreakCount())
			{
				CanLimitBreakCache = false;
				return CanLimitBreakCache;
			}

			CanLimitBreakCache = true;
			return CanLimitBreakCache;
		}

		/// <summary>
		/// Accepts either of two material kinds. The first is another owned copy of the same card,
		/// meaning the same CardUniqueId but a different CardDataId, which keeps the card from
		/// counting itself. The second is any card whose detail type is this card type's
		/// limit-break material and whose rarity equals this card's OriginalRarity. An empty list
		/// returns false.
		/// </summary>
		private bool CanLimitBreakMaterial(List<CardModel> cardModelList)
		{
			// 相同卡
			if (cardModelList.Any(model => (model.CardUniqueId == CardUniqueId && model.CardDataId != CardDataId)))
			{
				return true;
			}

			// 武器裝備突破素材
			// 助手裝備突破素材
			// 技能裝備突破素材
			if (cardModelList.Any(
				model => model.CardDetailType == GetLimitBreakMaterialCardDetailType() && Rarity - EvolutionLevel == model.Rarity))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Weapon and Protector cards, and any other type, use the weapon material detail type;
		/// only Art cards use the art material type.
		/// </summary>
		private CardDetailType GetLimitBreakMaterialCardDetailType()
		{
			switch (CardType)
			{
				case CardType.Weapon:
					return CardDetailType.WeaponLimitBreakMaterial;
				case CardType.Art:
					return CardDetailType.ArtLimitBreakMaterial;
				case CardType.Protector:
					return CardDetailType.WeaponLimitBreakMaterial;
			}

			return CardDetailType.WeaponLimitBreakMaterial;
		}

		/// <summary>
		/// With no materials this returns true before comparing gold. Otherwise the cost is this
		/// card's BaseLimitBreakCost times its Level, plus every material's BaseLimitBreakCost. For
		/// example, base 100 at level 10 with materials costing 50 and 30 needs 1000 + 80 = 1080
		/// gold.
		/// </summary>
		private bool CanLimitBreakGold(int userGold, List<CardModel> materialCardModelList)
		{
			// The sum runs before the empty check; on an empty list it is simply 0.
			var materialLimitBreakCosts = materialCardModelList.Sum(cardModel => cardModel.BaseLimitBreakCost);
			if (materialCardModelList.Count == 0)
			{
				return true;
			}

			return userGold >= BaseLimitBreakCost*Level + materialLimitBreakCosts;
		}

		/// <summary>
		/// Checks level, then materials, then gold, and stops at the first failure. That step's
		/// message goes to DisableEvolutionReason and CanEvolutionCache becomes false. On success
		/// the previous reason string is left in place.
		/// </summary>
		public bool CheckCanEvolution(List<Alice.Model.Item.ItemModel> itemModelList, int userGold)
		{
			if (!CanEvolutionLevel())
			{
				DisableEvolutionReason = "由於未達到MAX等級，無法進化";
				CanEvolutionCache = false;
				return CanEvolutionCache;
			}

			if (!CanEvolutionMaterial(itemModelList))
			{
				DisableEvolutionReason = "由於素材不足，無法進化";
				CanEvolutionCache = false;
				return CanEvolutionCache;
			}

			if (!CanEvolutionGold(userGold))
			{
				DisableEvolutionReason = "由於金幣不足，無法進化";
				CanEvolutionCache = false;
				return CanEvolutionCache;
			}

			CanEvolutionCache = true;
			return CanEvolutionCache;
		}

		/// <summary>
		/// Compares against OriginalMaxLevel rather than MaxLevel, so a card whose user cap was
		/// raised can evolve once it reaches the derived master cap.
		/// </summary>
		public bool CanEvolutionLevel()
		{
			return (Level >= OriginalMaxLevel);
		}

		/// <summary>
		/// GetEvolveItemModelList writes RequiredCount onto the matching items in itemModelList.
		/// Each returned entry is then looked up again by ItemMstId, and its owned Count is
		/// compared with that RequiredCount.
		/// </summary>
		public bool CanEvolutionMaterial(List<Alice.Model.Item.ItemModel> itemModelList)
		{
			var evolveItemModelList = GetEvolveItemModelList(itemModelList);
			foreach (var requiredItemModel in evolveItemModelList)
			{
				var itemModel = itemModelList.FirstOrDefault(model => model.ItemMstId == requiredItemModel.ItemMstId);
				if (itemModel == null)
				{
					return false;
				}

				if (itemModel.Count < requiredItemModel.RequiredCount)
				{
					return false;
				}
			}
			return true;
		}

		public bool CanEvolutionGold(int userGold)
		{
			return userGold >= EvolveGold;
		}

		/// <summary>
		/// Walks the five evolution slots in parallel lists, so the id and count at the same index
		/// belong together.
		/// </summary>
		public List<Alice.Model.Item.ItemModel> GetEvolveItemModelList(List<Alice.Model.Item.ItemModel> itemModelList)
		{
			var evolveItemModelList = new List<Alice.Model.Item.ItemModel>();

			var evolveItemMstIdList = new List<int>
			{
				EvolveItemMstId1,
				EvolveItemMstId2,
				EvolveItemMstId3,
				EvolveItemMstId4,
				EvolveItemMstId5,
			};

			var evolveItemMstNumList = new List<int>
			{
				EvolveItemMstNum1,
				EvolveItemMstNum2,
				EvolveItemMstNum3,
				EvolveItemMstNum4,
				EvolveItemMstNum5,
			};

			// A slot whose id matches no item in itemModelList is skipped and adds nothing to the
			// result, and the same holds for an empty slot id of 0 with no matching item. An empty
			// itemModelList therefore returns an empty list.
			for (var i = 0; i < evolveItemMstIdList.Count; i += 1)
			{
				var itemModel = itemModelList.FirstOrDefault(model => model.ItemMstId == evolveItemMstIdList[i]);
				if (itemModel == null)
				{
					continue;
				}

				// This mutates the caller's ItemModel instance, not a copy. A later call with
				// another card overwrites RequiredCount on shared items.
				itemModel.RequiredCount = evolveItemMstNumList[i];
				evolveItemModelList.Add(itemModel);
			}

			return evolveItemModelList;
		}

		/// <summary>
		/// Counts master entries that share this card's CardUniqueId and subtracts one for the base
		/// form. For example, three entries give 2. If no entry matches, the result is -1.
		/// </summary>
		public int GetEvolutionMaxCount()
		{
			List<CardMstModel> modelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			return modelList.Count(model => model.CardUniqueId == CardUniqueId) - 1;
		}

		/// <summary>
		/// Chooses a name by card type, then by pickupSkillType. Protector cards always return the
		/// protector skill name. Art cards map 1 to the GvG art and 4 to the quest art. Other cards
		/// map 1 to front, 3 to auto and 4 to quest. Any other value gives string.Empty.
		/// </summary>
		public string GetPickupSkillName(int pickupSkillType)
		{
			if (cardMstModel.CardType == (int) CardType.Protector)
			{
				return ProtectorSkillName;
			}

			if (cardMstModel.CardType == (int) CardType.Art)
			{
				switch (pickupSkillType)
				{
					case 1:
						return GvGArtName;
					case 4:
						return QuestArtName;
					default:
						return string.Empty;
				}
			}

			// Type 2 has no case here or in the Art branch, so it falls to the default empty
			// result.
			switch (pickupSkillType)
			{

				case 1:
					return FrontSkillName;
				case 3:
					return AutoSkillName;
				case 4:
					return QuestSkillName;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Mirrors GetPickupSkillName's branches but returns icons from LocalImageAssetProvider.
		/// Art cards reuse the front and quest skill icons for types 1 and 4, and unmatched types
		/// get the empty image.
		/// </summary>
		public Sprite GetPickupSkillImage(int pickupSkillType)
		{
			if (cardMstModel.CardType == (int) CardType.Protector)
			{
				return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetProtectorSkillImage();
			}

			if (cardMstModel.CardType == (int) CardType.Art)
			{
				switch (pickupSkillType)
				{
					case 1:
						return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Front);
					case 4:
						return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Quest);
					default:
						return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetEmptyImage();
				}
			}

			switch (pickupSkillType)
			{
				case 1:
					return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Front);
				case 3:
					return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Auto);
				case 4:
					return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetSkillImage(SkillCategory.Quest);
				default:
					return SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetEmptyImage();
			}
		}

		/// <summary>
		/// True for any of the three merge-material detail types.
		/// </summary>
		public bool IsMergeMaterial()
		{
			return CardDetailType == CardDetailType.WeaponMergeMaterial
			       || CardDetailType == CardDetailType.ProtectorMergeMaterial
			       || CardDetailType == CardDetailType.ArtMergeMaterial;
		}

		/// <summary>
		/// Static, so it can be applied to any material without a CardModel. None replaces the
		/// material's keywords with an empty array, Light replaces them with the single "_GROW"
		/// keyword, and any other shader type leaves the material unchanged.
		/// </summary>
		public static void SetShaderKeywords(Material material, CardShaderType shaderType)
		{
			switch (shaderType)
			{
				case CardShaderType.None:
					// Assigning an empty array clears every keyword set earlier, including one a
					// previous Light call added.
					material.shaderKeywords = new string[]
					{
					};
					break;
				case CardShaderType.Light:
					material.shaderKeywords = new[]
					{
						"_GROW",
					};
					break;
			}
		}
	}

}

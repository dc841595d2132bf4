/*
 * Wraps one card master record and exposes its fields as read-only properties, casting the raw
 * ints for detail type, rarity, attribute and shader type to their enums. A few helpers classify
 * the card by comparing its rarity and card type against enum thresholds. A static method maps a
 * role type to a display label. Every property reads through the public cardMstRecord field, so
 * replacing or changing that record changes what all of them return.
 */
using System;
using Alice.Data.Mst;
using UnityEngine;

namespace Alice.Model.Card
{
    public class CardMstModel
    {
        /// <summary>
        /// Labels returned by GetRoleLabel; both support role types share the support label.
        /// </summary>
        private const string attackLabel = "攻擊";
        private const string recoveryLabel = "回復";
        private const string supportLabel = "支援";

        /// <summary>
        /// Public display strings for the Single and Whole skill range types.
        /// </summary>
        public const string SkillRangeTypeSingleString = "單體";
        public const string SkillRangeTypeWholeString = "全體";
        
        /// <summary>
        /// Public and mutable; every property and helper dereferences it, so it must be non-null
        /// before any of them is used.
        /// </summary>
        public Alice.Data.Mst.CardMstRecord cardMstRecord;

        public CardMstModel(CardMstRecord cardMstRecord)
        {
            this.cardMstRecord = cardMstRecord;
        }

        public bool IsMaterial()
        {
            // Every card type whose numeric value is at least LimitBreakMaterial counts as
            // material, so the order of the enum values decides which types are materials.
            return (int)global::Alice.Model.Card.CardType.LimitBreakMaterial <= this.cardMstRecord.cardType;
        }
        
        /// <summary>
        /// Rareリソースを使うべきであればtrue
        /// </summary>
        public bool IsRareCard()
        {
            // Uses >=, so S and every rarity with a higher enum value count as rare.
            return this.cardMstRecord.rarity >= (int)CardRarity.S;
        }

        /// <summary>
        /// レアリティがSであればtrue
        /// </summary>
        public bool IsSRarity()
        {
            // Exact match, unlike IsRareCard, so rarities above S return false.
            return this.cardMstRecord.rarity == (int)CardRarity.S;    
        }

        public bool IsOverSSRarity()
        {
            // The test is >=, so SS itself and every higher rarity return true.
            return (this.cardMstRecord.rarity >= (int)CardRarity.SS);
        }

        /// <summary>
        /// ロールタイプで分岐し、対応するラベルを返す。
        /// </summary>
        /// <returns>The role label.</returns>
        /// <param name="roleType">Role type.</param>
        public static string GetRoleLabel(int roleType)
        {
            // SupportBuff and SupportDebuff give the same label. Any other value logs a warning
            // and returns string.Empty instead of throwing, so callers must be ready for an empty
            // label.
            switch (roleType)
            {
            case (int)CardRoleType.Attack: return attackLabel;
            case (int)CardRoleType.Recovery: return recoveryLabel;
            case (int)CardRoleType.SupportBuff: return supportLabel;
            case (int)CardRoleType.SupportDebuff: return supportLabel;
            default:
                {
                    Debug.LogWarning("invalid role Type id " + roleType);
                    return string.Empty;
                }
            }
        }

        public int CardMstId
        {
            get { return cardMstRecord.cardMstId; }
        }
        
        public int FrontSkillMstId
        {
            get { return cardMstRecord.frontSkillMstId; }
        }

        public int BackSkillMstId
        {
            get { return cardMstRecord.backSkillMstId; }
        }

        public int AutoSkillMstId
        {
            get { return cardMstRecord.autoSkillMstId; }
        }
        
        public int QuestSkillMstId
        {
            get { return cardMstRecord.questSkillMstId; }
        }
        
        public int ProtectorSkillMstId
        {
            get { return cardMstRecord.protectorSkillMstId; }
        }
        
        public int ArtMstId
        {
            get { return cardMstRecord.artMstId; }
        }
        
        public int QuestArtMstId
        {
            get { return cardMstRecord.questArtMstId; }
        }
        
        public string Name
        {
            get { return cardMstRecord.name; }
        }
        
        public string ShortName
        {
            get { return cardMstRecord.shortName; }
        }
        
        public string ResourceName
        {
            get { return cardMstRecord.resourceName; }
        }
        
        public string AssetBundleName
        {
            get { return cardMstRecord.assetBundleName; }
        }
        
        public int CardUniqueId
        {
            get { return cardMstRecord.cardUniqueId; }
        }
        
        public int RoleType
        {
            get { return cardMstRecord.roleType; }
        }
        
        /// <summary>
        /// A raw int, unlike Rarity or Attribute; compare it with (int)CardType values, as
        /// IsMaterial does.
        /// </summary>
        public int CardType
        {
            get { return cardMstRecord.cardType; }
        }
        
        /// <summary>
        /// The cast does not validate, so a record value outside the enum gives an unnamed
        /// CardDetailType value.
        /// </summary>
        public CardDetailType CardDetailType
        {
            get { return (CardDetailType)cardMstRecord.cardDetailType; }
        }
        
        public int WeaponType
        {
            get { return cardMstRecord.weaponType; }
        }
        
        public int SetEffectSeriesId
        {
            get { return cardMstRecord.setEffectSeriesId; }
        }
        
        /// <summary>
        /// The rarity helpers above compare the raw int; this property returns the same value cast
        /// to CardRarity.
        /// </summary>
        public CardRarity Rarity
        {
            get { return (CardRarity)cardMstRecord.rarity; }
        }

         public int GiveItemMstId
        {
            get { return cardMstRecord.giveItemMstId; }
        }

        public int MedalCount
        {
            get { return cardMstRecord.medalCount; }
        }
 
        public CardAttribute Attribute
        {
            get { return (CardAttribute)cardMstRecord.attribute; }
        }
        
        public int Kind
        {
            get { return cardMstRecord.kind; }
        }

        public int KindDetail
        {
            get { return cardMstRecord.kindDetail; }
        }

        public int ModeType
        {
            get { return cardMstRecord.modeType; }
        }
        
        public CardShaderType ShaderType
        {
            get { return (CardShaderType)cardMstRecord.shaderType; }
        }

        public int MaxLevel
        {
            get { return cardMstRecord.maxLevel; }
        }
        
        public int MaxAttack
        {
            get { return cardMstRecord.maxAttack; }
        }
        
        public int MaxMagicAttack
        {
            get { return cardMstRecord.maxMagicAttack; }
        }
        
        public int MaxDefence
        {
            get { return cardMstRecord.maxDefence; }
        }
        
        public int MaxMagicDefence
        {
            get { return cardMstRecord.maxMagicDefence; }
        }
        
        public int AddAttackValue
        {
            get { return cardMstRecord.addAttackValue; }
        }
        
        public int AddMagicAttackValue
        {
            get { return cardMstRecord.addMagicAttackValue; }
        }
        
        public int AddDefenceValue
        {
            get { return cardMstRecord.addDefenceValue; }
        }
        
        public int AddMagicDefenceValue
        {
            get { return cardMstRecord.addMagicDefenceValue; }
        }
        
        public int DefaultSellPrice
        {
            get { return cardMstRecord.defaultSellPrice; }
        }
        
        public string Description
        {
            get { return cardMstRecord.description; }
        }
        
        public string Serif
        {
            get { return cardMstRecord.serif; }
        }
        
        public int EvolutionAfterCardMstId
        {
            get { return cardMstRecord.evolutionAfterCardMstId; }
        }

        /// <summary>
        /// Five evolution material slots, each an id paired with the count of the same number.
        /// </summary>
        public int EvolutionMaterialMstId1
        {
            get { return cardMstRecord.evolutionMaterialMstId1; }
        }
        
        public int EvolutionMaterialNum1
        {
            get { return cardMstRecord.evolutionMaterialNum1; }
        }
        
        public int EvolutionMaterialMstId2
        {
            get { return cardMstRecord.evolutionMaterialMstId2; }
        }

        public int EvolutionMaterialNum2
        {
            get { return cardMstRecord.evolutionMaterialNum2; }
        }

        public int EvolutionMaterialMstId3
        {
            get { return cardMstRecord.evolutionMaterialMstId3; }
        }
        
        public int EvolutionMaterialNum3
        {
            get { return cardMstRecord.evolutionMaterialNum3; }
        }
        
        public int EvolutionMaterialMstId4
        {
            get { return cardMstRecord.evolutionMaterialMstId4; }
        }
        
        public int EvolutionMaterialNum4
        {
            get { return cardMstRecord.evolutionMaterialNum4; }
        }
        
        public int EvolutionMaterialMstId5
        {
            get { return cardMstRecord.evolutionMaterialMstId5; }
        }
        
        public int EvolutionMaterialNum5
        {
            get { return cardMstRecord.evolutionMaterialNum5; }
        }
        
        public int EvolutionLevel
        {
            get { return cardMstRecord.evolutionLevel; }
        }

        public int DeckCost
        {
            get { return cardMstRecord.deckCost; }
        }
        
        public int MaterialSkillExp
        {
            get { return cardMstRecord.materialSkillExp; }
        }
        
        public int MaterialMergeExp
        {
            get { return cardMstRecord.materialMergeExp; }
        }
        
        public bool IsDeckDisabled
        {
            get { return cardMstRecord.isDeckDisabled; }
        }

        public bool IsRelease
        {
            get { return cardMstRecord.isRelease; }
        }
    }
}

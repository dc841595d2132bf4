using System;
using System.Collections.Generic;
using Alice.Data.Card;
using Alice.Data.CardMerge;
using Alice.Model.Card;
using RenvaNix.Core.Local;

namespace Alice.Util.Card
{
    /// <summary>
    /// Preview of a merge on the client, from the stored config values (the server gives the
    /// real result). levelupExp[n - 1] in the level-up tables is the experience that takes level
    /// n to n + 1. A material gives its merge experience (card) or skill experience (skills),
    /// times the same-attribute and same-name bonuses when they apply.
    /// </summary>
    public static class CalcCardMergeUtil
    {
        public enum CalcType
        {
            Merg,
        }

        public enum CalcStatusType
        {
            Attack,
            Defence,
            MagicAttack,
            MagicDefence,
        }

        /// <summary>
        /// mergeCardExp is the whole experience the materials give; additionalExp is the part of
        /// it that comes from bonuses.
        /// </summary>
        public static MergeCardExpData CalcMergeCardExp(CardModel baseCardModel, IEnumerable<CardModel> materialCardModelList, CalcType calcType)
        {
            var config = StoredValueBase.GetValue<CardMergeConfigValue>();
            int baseExp = 0;
            int totalExp = 0;
            foreach (var material in materialCardModelList)
            {
                int exp = material.cardMstModel.MaterialMergeExp;
                baseExp += exp;
                totalExp += applyBonus(exp, baseCardModel, material, config.sameAttr, config.sameName);
            }
            return new MergeCardExpData
            {
                mergeCardExp = totalExp,
                additionalExp = totalExp - baseExp,
            };
        }

        /// <summary>
        /// Adds the experience to the base card's and levels it up, up to its max level (where
        /// the leftover experience is dropped).
        /// </summary>
        public static MergeCardLevelUpData CalcMergeLevelUp(CardModel baseCardModel, int mergeCardExp)
        {
            int[] table = cardLevelupTable();
            int level = baseCardModel.Level;
            int exp = baseCardModel.Exp + mergeCardExp;
            while (level < baseCardModel.MaxLevel)
            {
                int need = needExp(table, level);
                if (need <= 0 || exp < need)
                {
                    break;
                }
                exp -= need;
                level++;
            }
            int levelupExp = 0;
            if (level >= baseCardModel.MaxLevel)
            {
                exp = 0;
            }
            else
            {
                levelupExp = needExp(table, level);
            }
            return new MergeCardLevelUpData
            {
                exp = exp,
                levelupExp = levelupExp,
                upLevel = level - baseCardModel.Level,
            };
        }

        /// <summary>
        /// The experience the base card still needs to reach its max level.
        /// </summary>
        public static int GetMaxLevelExp(CardModel baseCardModel)
        {
            int[] table = cardLevelupTable();
            int total = 0;
            for (int level = baseCardModel.Level; level < baseCardModel.MaxLevel; level++)
            {
                total += needExp(table, level);
            }
            return Math.Max(0, total - baseCardModel.Exp);
        }

        /// <summary>
        /// Share of the way to the next level, 0 to 100 (100 when there is no next level).
        /// </summary>
        public static int GetExpPercent(int exp, int levelupExp)
        {
            if (levelupExp <= 0)
            {
                return 100;
            }
            return Math.Min(100, Math.Max(0, exp * 100 / levelupExp));
        }

        /// <summary>
        /// Each skill the base card has takes the materials' skill experience and levels up, up
        /// to its max level; a skill it does not have stays at 0.
        /// </summary>
        public static SkillLevelData CalcSkillLevel(CardModel baseCardModel, IEnumerable<CardModel> materialCardModelList, CalcType calcType)
        {
            var config = StoredValueBase.GetValue<SkillMergeConfigValue>();
            int skillExp = 0;
            foreach (var material in materialCardModelList)
            {
                skillExp += applyBonus(material.MaterialSkillExp, baseCardModel, material, config.sameAttr, config.sameName);
            }
            var data = new SkillLevelData();
            if (baseCardModel.HasFrontSkill)
            {
                levelUpSkill(baseCardModel.FrontSkillLevel, baseCardModel.FrontSkillExp + skillExp, baseCardModel.FrontSkillMaxLevel, out data.frontSkillLevel, out data.frontSkillExp);
            }
            if (baseCardModel.HasAutoSkill)
            {
                levelUpSkill(baseCardModel.AutoSkillLevel, baseCardModel.AutoSkillExp + skillExp, baseCardModel.AutoSkillMaxLevel, out data.autoSkillLevel, out data.autoSkillExp);
            }
            if (baseCardModel.HasQuestSkill)
            {
                levelUpSkill(baseCardModel.QuestSkillLevel, baseCardModel.QuestSkillExp + skillExp, baseCardModel.QuestSkillMaxLevel, out data.questSkillLevel, out data.questSkillExp);
            }
            if (baseCardModel.HasProtectorSkill)
            {
                levelUpSkill(baseCardModel.ProtectorSkillLevel, baseCardModel.ProtectorSkillExp + skillExp, baseCardModel.ProtectorSkillMaxLevel, out data.protectorSkillLevel, out data.protectorSkillExp);
            }
            return data;
        }

        /// <summary>
        /// The skill experience gathered from level 1: every level below the given one, plus exp.
        /// </summary>
        public static int GetNowLevelTotalSkillExp(int level, int exp)
        {
            int[] table = skillLevelupTable();
            int total = exp;
            for (int l = 1; l < level; l++)
            {
                total += needExp(table, l);
            }
            return total;
        }

        /// <summary>
        /// Share of the skill experience from level 1 to the max level, 0 to 100.
        /// </summary>
        public static int GetSkillExpPercent(int totalSkillExp, int maxLevel)
        {
            int max = GetNowLevelTotalSkillExp(maxLevel, 0);
            if (max <= 0)
            {
                return 100;
            }
            return Math.Min(100, Math.Max(0, totalSkillExp * 100 / max));
        }

        /// <summary>
        /// The card's status at the level: stats grow linearly to the catalogue value at the
        /// catalogue max level.
        /// </summary>
        public static int GetAttackOrDefence(CardMstModel cardMstModel, int level, CalcStatusType calcStatusType)
        {
            var record = cardMstModel.cardMstRecord;
            int missingLevels = record.maxLevel - level;
            switch (calcStatusType)
            {
                case CalcStatusType.Attack:
                    return record.maxAttack - record.addAttackValue * missingLevels;
                case CalcStatusType.Defence:
                    return record.maxDefence - record.addDefenceValue * missingLevels;
                case CalcStatusType.MagicAttack:
                    return record.maxMagicAttack - record.addMagicAttackValue * missingLevels;
                case CalcStatusType.MagicDefence:
                    return record.maxMagicDefence - record.addMagicDefenceValue * missingLevels;
                default:
                    return 0;
            }
        }

        private static int applyBonus(int exp, CardModel baseCardModel, CardModel material, float sameAttr, float sameName)
        {
            float value = exp;
            if (0f < sameAttr && material.Attribute == baseCardModel.Attribute)
            {
                value *= sameAttr;
            }
            if (0f < sameName && material.cardMstModel.Name == baseCardModel.cardMstModel.Name)
            {
                value *= sameName;
            }
            return (int)value;
        }

        private static void levelUpSkill(int level, int exp, int maxLevel, out int newLevel, out int newExp)
        {
            int[] table = skillLevelupTable();
            while (level < maxLevel)
            {
                int need = needExp(table, level);
                if (need <= 0 || exp < need)
                {
                    break;
                }
                exp -= need;
                level++;
            }
            newLevel = level;
            newExp = level >= maxLevel ? 0 : exp;
        }

        private static int needExp(int[] table, int level)
        {
            if (table == null || level < 1 || table.Length < level)
            {
                return 0;
            }
            return table[level - 1];
        }

        private static int[] cardLevelupTable()
        {
            return StoredValueBase.GetValue<CardLevelupExpConfigValue>().levelupExp;
        }

        private static int[] skillLevelupTable()
        {
            return StoredValueBase.GetValue<SkillLevelupExpConfigValue>().levelupExp;
        }
    }
}

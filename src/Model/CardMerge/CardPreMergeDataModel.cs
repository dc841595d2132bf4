/*
 * Read-only view over a CardPreMergeData, whose values are filled in by
 * CardPreMergeDataModelRepository.CreateCardPreMergeDataModel. Each property returns the matching
 * field unchanged, so the model holds no logic of its own.
 */
using Aries.Common;
using Alice.Data.CardMerge;
using Alice.Data.Mst;
using Alice.Data.Card;
using Alice.Model.Card;
using Alice.Util.Card;


namespace Alice.Model.CardMerge
{
    public class CardPreMergeDataModel
    {
        /// <summary>
        /// レコード情報
        /// </summary>
        Alice.Data.Card.CardPreMergeData cardPreMergeData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cardPreMergeData">合成前計算のデータ</param>
        public CardPreMergeDataModel(Alice.Data.Card.CardPreMergeData cardPreMergeData)
        {
            // Stored by reference with no null check; every getter dereferences it.
            this.cardPreMergeData = cardPreMergeData;
        }

        /// <summary>
        /// The base card level plus any positive level gain from the merge calculation, e.g. level
        /// 10 with a gain of 3 reads 13.
        /// </summary>
        public int Level { get { return this.cardPreMergeData.level; } }

        public int AfterExp { get { return this.cardPreMergeData.afterExp; } }

        /// <summary>
        /// Paired with AfterExp when CalcCardMergeUtil.GetExpPercent derives AfterExpPercent.
        /// </summary>
        public int AfterLevelupExp { get { return this.cardPreMergeData.afterLevelupExp; } }

        public int FrontSkillExp { get { return this.cardPreMergeData.frontSkillExp; } }

        public int FrontSkillLevel { get { return this.cardPreMergeData.frontSkillLevel; } }

        public int BackSkillExp { get { return this.cardPreMergeData.backSkillExp; } }

        public int BackSkillLevel { get { return this.cardPreMergeData.backSkillLevel; } }

        public int AutoSkillExp { get { return this.cardPreMergeData.autoSkillExp; } }

        public int AutoSkillLevel { get { return this.cardPreMergeData.autoSkillLevel; } }

        public int QuestSkillExp { get { return this.cardPreMergeData.questSkillExp; } }

        public int QuestSkillLevel { get { return this.cardPreMergeData.questSkillLevel; } }

        public int ProtectorSkillExp { get { return this.cardPreMergeData.protectorSkillExp; } }

        public int ProtectorSkillLevel { get { return this.cardPreMergeData.protectorSkillLevel; } }

        public int AfterExpPercent { get { return this.cardPreMergeData.afterExpPercent; } }

        /// <summary>
        /// Each skill percent comes from that skill's total exp at its new level and from the base
        /// card's max level for that skill.
        /// </summary>
        public int FrontSkillExpPercent { get { return this.cardPreMergeData.frontSkillExpPercent; } }

        public int BackSkillExpPercent { get { return this.cardPreMergeData.backSkillExpPercent; } }

        public int AutoSkillExpPercent { get { return this.cardPreMergeData.autoSkillExpPercent; } }

        public int QuestSkillExpPercent { get { return this.cardPreMergeData.questSkillExpPercent; } }

        public int ProtectorSkillExpPercent { get { return this.cardPreMergeData.protectorSkillExpPercent; } }

        public int CostMoney { get { return this.cardPreMergeData.costMoney; } }

        /// <summary>
        /// The four stats are computed for Level, the level after the gain, not for the base card's
        /// current level.
        /// </summary>
        public int AfterAttack { get { return this.cardPreMergeData.afterAttack; } }

        public int AfterDefence { get { return this.cardPreMergeData.afterDefence; } }

        public int AfterMagicAttack { get { return this.cardPreMergeData.afterMagicAttack; } }

        public int AfterMagicDefence { get { return this.cardPreMergeData.afterMagicDefence; } }

        /// <summary>
        /// Exp added by the material cards, taken from the exp calculation rather than from the
        /// level-up step.
        /// </summary>
        public int AdditionalExp { get { return this.cardPreMergeData.additionalExp; } }
    }
}

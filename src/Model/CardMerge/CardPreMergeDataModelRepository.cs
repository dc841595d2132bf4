/*
 * Computes a merge preview on the client from a base card and its material cards. It runs the
 * CalcCardMergeUtil exp, level-up and skill calculations and packs their results into a
 * CardPreMergeData, which is wrapped as a CardPreMergeDataModel. The id-list overload resolves
 * material ids to CardModels through CardModelRepository and delegates to the model-list overload,
 * which does all the work. The steps run in a set order: exp comes before level-up because
 * level-up consumes the merged exp, and the final level is set before the stat calculations that
 * read it.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.CardMerge;
using Alice.Data.Mst;
using Alice.Data.Card;
using Alice.Model.Card;
using Alice.Util.Card;

namespace Alice.Model.CardMerge
{
    /// <summary>このクラスはシングルトンです</summary>
    public class CardPreMergeDataModelRepository : AriesSingleton<CardPreMergeDataModelRepository>
    {
        /// <summary>
        /// CardPreMergeDataレコード情報からCardPreMergeDataModelを生成し返します
        /// </summary>
        /// <returns>CardPreMergeDataModel.</returns>
        /// <param name="cardPreMergeData">カードのデータレコード</param>
        public CardPreMergeDataModel GetByRecord(Alice.Data.Card.CardPreMergeData cardPreMergeData)
        {
            // Goes through the factory singleton, so the returned model is a fresh wrapper around
            // the given data.
            CardPreMergeDataModel cardPreMergeDataModel = AriesSingleton<CardPreMergeDataModelFactory>.Instance.Create(cardPreMergeData);
            return cardPreMergeDataModel;
        }


        /// <summary>
        /// CardModel,カードのデータIDを渡すと、それをベースカードとし素材カード指定して合成したときの結果のCardPreMergeDataModelを作成し返す
        /// </summary>
        /// <returns>CardPreMergeDataModel.</returns>
        /// <param name="baseCardModel">ベースカード.</param>
        /// <param name="materialCardDataIdList">素材カードのカードデータIdリスト.</param>
        public CardPreMergeDataModel CreateCardPreMergeDataModel(Alice.Model.Card.CardModel baseCardModel, List<int> materialCardDataIdList)
        {
            // Material card data ids are resolved by CardModelRepository and copied into a list
            // before the merge calculation.
            System.Collections.Generic.List<Alice.Model.Card.CardModel> materialCardModelList
                = CardModelRepository.Instance.GetCardModelItrByCardDataIdList(materialCardDataIdList)
                      .ToList();
            
            return this.CreateCardPreMergeDataModel(baseCardModel, materialCardModelList);
        }

        /// <summary>
        /// CardModel,素材のCardModelリストを渡すと、それをベースカードし素材カード指定して合成したときの結果のCardPreMergeDataModelを作成し返す
        /// </summary>
        /// <returns>CardPreMergeDataModel.</returns>
        /// <param name="baseCardModel">ベースカードのカードモデルベースカード.</param>
        /// <param name="materialCardModelList">素材のカードモデルリスト.</param>
        public CardPreMergeDataModel CreateCardPreMergeDataModel(Alice.Model.Card.CardModel baseCardModel, List<CardModel> materialCardModelList)
        {
            // Fresh data object; any field not assigned below keeps its default value.
            Alice.Data.Card.CardPreMergeData cardPreMergeData = new CardPreMergeData();

            // CalcType.Merg selects the merge mode of the calculation. Its mergeCardExp feeds the
            // level-up step, and its additionalExp is copied out at the end.
            MergeCardExpData mergeCardExpData
                = CalcCardMergeUtil.CalcMergeCardExp(
                                    baseCardModel, 
                                    materialCardModelList, 
                                    CalcCardMergeUtil.CalcType.Merg);
            
            MergeCardLevelUpData mergeCardLevelUpData
                = CalcCardMergeUtil.CalcMergeLevelUp(
                                    baseCardModel, 
                                    mergeCardExpData.mergeCardExp);

            // Starts from the base level and adds the gain only when it is positive, so a zero or
            // negative upLevel leaves the level unchanged; e.g. level 20 with upLevel 2 gives 22.
            cardPreMergeData.level = baseCardModel.Level;

            if (mergeCardLevelUpData.upLevel > 0)
            {
                cardPreMergeData.level += mergeCardLevelUpData.upLevel;
            }

            // Both exp values come from the level-up result, not from the base card.
            cardPreMergeData.afterExp = mergeCardLevelUpData.exp;

            cardPreMergeData.afterLevelupExp
                 = mergeCardLevelUpData.levelupExp;

            // Skill exp and skill levels are calculated from the base card and all materials in
            // the same merge mode, separately from the card-level result.
            SkillLevelData skillLevelData
                = CalcCardMergeUtil.CalcSkillLevel(baseCardModel, materialCardModelList, CalcCardMergeUtil.CalcType.Merg);

            cardPreMergeData.frontSkillExp            = skillLevelData.frontSkillExp;
            cardPreMergeData.frontSkillLevel          = skillLevelData.frontSkillLevel;
            cardPreMergeData.autoSkillExp             = skillLevelData.autoSkillExp;
            cardPreMergeData.autoSkillLevel           = skillLevelData.autoSkillLevel;
            cardPreMergeData.questSkillExp            = skillLevelData.questSkillExp;
            cardPreMergeData.questSkillLevel          = skillLevelData.questSkillLevel;
            cardPreMergeData.protectorSkillExp        = skillLevelData.protectorSkillExp;
            cardPreMergeData.protectorSkillLevel      = skillLevelData.protectorSkillLevel;

            // Reads the two values assigned just above, so this step must stay after them.
            cardPreMergeData.afterExpPercent
                 = CalcCardMergeUtil.GetExpPercent(cardPreMergeData.afterExp
                                      , cardPreMergeData.afterLevelupExp);
            
            // Each skill's percent is computed from its total exp at the new skill level together
            // with the base card's max level for that skill; the same call shape repeats for auto,
            // quest and protector.
            cardPreMergeData.frontSkillExpPercent 
                = CalcCardMergeUtil.GetSkillExpPercent(CalcCardMergeUtil.GetNowLevelTotalSkillExp(cardPreMergeData.frontSkillLevel,  cardPreMergeData.frontSkillExp),  baseCardModel.FrontSkillMaxLevel);
            
            cardPreMergeData.autoSkillExpPercent
                = CalcCardMergeUtil.GetSkillExpPercent(CalcCardMergeUtil.GetNowLevelTotalSkillExp(cardPreMergeData.autoSkillLevel,  cardPreMergeData.autoSkillExp),  baseCardModel.AutoSkillMaxLevel);
            
            cardPreMergeData.questSkillExpPercent
                = CalcCardMergeUtil.GetSkillExpPercent(CalcCardMergeUtil.GetNowLevelTotalSkillExp(cardPreMergeData.questSkillLevel,  cardPreMergeData.questSkillExp),  baseCardModel.QuestSkillMaxLevel);
            
            cardPreMergeData.protectorSkillExpPercent
                = CalcCardMergeUtil.GetSkillExpPercent(CalcCardMergeUtil.GetNowLevelTotalSkillExp(cardPreMergeData.protectorSkillLevel,  cardPreMergeData.protectorSkillExp), baseCardModel.ProtectorSkillMaxLevel); 


            // 合成後のステータスパラメータ

            cardPreMergeData.afterAttack = CalcCardMergeUtil.GetAttackOrDefence(baseCardModel.cardMstModel, cardPreMergeData.level, CalcCardMergeUtil.CalcStatusType.Attack);
            // Each stat is computed from the card's master model at the post-merge level, so the
            // level assignment above must come before all four calls.
            cardPreMergeData.afterDefence = CalcCardMergeUtil.GetAttackOrDefence(baseCardModel.cardMstModel, cardPreMergeData.level, CalcCardMergeUtil.CalcStatusType.Defence);
            cardPreMergeData.afterMagicAttack = CalcCardMergeUtil.GetAttackOrDefence(baseCardModel.cardMstModel, cardPreMergeData.level, CalcCardMergeUtil.CalcStatusType.MagicAttack);
            cardPreMergeData.afterMagicDefence = CalcCardMergeUtil.GetAttackOrDefence(baseCardModel.cardMstModel, cardPreMergeData.level, CalcCardMergeUtil.CalcStatusType.MagicDefence);

            // 合成素材のカードの加算経験値
            cardPreMergeData.additionalExp = mergeCardExpData.additionalExp;

            // 合成時にかかる制作費用はサーバー通信のレスポンスに依存するので0とする
            cardPreMergeData.costMoney = 0;

            // Wraps the filled data through GetByRecord, the same path callers use to wrap an
            // existing CardPreMergeData.
            return this.GetByRecord(cardPreMergeData);
        }
    }
}

/*
 * Turns stage reward records into QuestResultStageRewardModel objects, choosing the reward model
 * from the record's object type. Item and card rewards look up master data and start loading their
 * icon. Coin and gold rewards use local images, and character rewards look up master data only.
 */
using System.Collections.Generic;
using Aries.Common;
using Alice.Model.Card;
using Alice.AssetBundle.Card;
using Alice.Data.QuestOutBattle;
using Alice.Model.Item;
using Alice.Model.Character;
using RenvaNix.Util;
using RenvaNix.Core.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultStageRewardModelFactory : AriesSingleton<QuestResultStageRewardModelFactory>
    {
        public QuestResultStageRewardModel Create(StageRewardRecord stageRewardRecord)
        {
            // Used for null records and for any object type the switch below does not handle.
            QuestBaseRewardModel questRewardModel = new QuestRewardAsNonRewardModel();
            if (stageRewardRecord == null)
            {
                // A null record becomes an empty record paired with the non-reward model, so
                // callers still get a model.
                stageRewardRecord = new StageRewardRecord();
                return new QuestResultStageRewardModel(stageRewardRecord, questRewardModel);
            }
            switch ((global::Alice.Config.ObjectType)stageRewardRecord.objectType)
            {
                // Cases come in pairs that share one branch: rare and normal items map to the item
                // model, rare and normal cards to the card model, and free and current coin to the
                // coin model.
                case global::Alice.Config.ObjectType.RareItem:
                case global::Alice.Config.ObjectType.Item:
                    // Item
                    var itemMstModel = ItemMstModelRepository.Instance.GetByItemMstId(stageRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsItemModel(itemMstModel);
                    break;
                case global::Alice.Config.ObjectType.RareCard:
                case global::Alice.Config.ObjectType.Card:
                    // Card
                    var cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(stageRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsCardModel(cardMstModel);
                    break;
                case global::Alice.Config.ObjectType.FreeCoin:
                case global::Alice.Config.ObjectType.CurrentCoin:
                    // Coin
                    questRewardModel = new QuestRewardAsCoinModel();
                    break;
                case global::Alice.Config.ObjectType.Character:
                    // Character
                    var characterMstModel = CharacterMstModelRepository.Instance.GetByCharacterMstId(stageRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsCharacterModel(characterMstModel);
                    break;
                case global::Alice.Config.ObjectType.Money:
                    // Gold
                    questRewardModel = new QuestRewardAsGoldModel();
                    break;
            }
            // Object types with no case keep the non-reward model, which reports its icon as ready
            // and has empty names.
            return new QuestResultStageRewardModel(stageRewardRecord, questRewardModel);
        }

        public List<QuestResultStageRewardModel> CreateList(StageRewardRecord[] stageRewardList)
        {
            var questResultStageRewardModelList = new List<QuestResultStageRewardModel>();
            // Null or empty input returns an empty list rather than null.
            if (CollectionUtil.IsNullOrEmpty(stageRewardList))
            {
                return questResultStageRewardModelList;
            }
            foreach (var stageRewardRecord in stageRewardList)
            {
                // One model per record, in array order; the first entry is the one
                // QuestResultModel treats as the first-clear reward.
                questResultStageRewardModelList.Add(Create(stageRewardRecord));
            }
            return questResultStageRewardModelList;
        }
    }
}

/*
 * Builds the mission-complete reward model from an array of reward records, using only the first
 * record. That record's object type decides which master repository is asked for objectId and
 * which QuestBaseRewardModel subtype wraps the result. Coin and money rewards need no lookup.
 * Because the reward model starts as a no-reward model, an empty input, or a type the switch does
 * not cover, still gives a usable model.
 */
using Aries.Common;
using Boomlagoon.JSON;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Model.Item;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Config;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionCompleteModelFactory : AriesSingleton<QuestResultMissionCompleteModelFactory>
    {
        public QuestResultMissionCompleteModel Create(QuestMissionCompleteRewardRecord[] missionCompleteRewardRecordList)
        {
            QuestBaseRewardModel questRewardModel = new QuestRewardAsNonRewardModel();
            
            // A null or empty array returns a model built on a new default record, so the caller
            // never gets null.
            if(CollectionUtil.IsNullOrEmpty(missionCompleteRewardRecordList))
                return new QuestResultMissionCompleteModel(new QuestMissionCompleteRewardRecord(), questRewardModel);
            
            // Later records are ignored; for example, with an item record followed by a card
            // record, only the item reward is modelled.
            var missionCompleteRewardRecord = missionCompleteRewardRecordList.ElementAt(0);

            // Types not listed here fall through and keep the no-reward model set above, but the
            // record itself is still kept in the result.
            switch ((ObjectType)missionCompleteRewardRecord.objectType)
            {
                case ObjectType.RareItem:
                case ObjectType.Item:
                    var itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(missionCompleteRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsItemModel(itemMstModel);
                    break;
                case ObjectType.RareCard:
                case ObjectType.Card:
                    var cardMstModel = AriesSingleton<Alice.Model.Card.CardMstModelRepository>.Instance.GetByCardMstId(missionCompleteRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsCardModel(cardMstModel);
                    break;
                // Both coin types map to one coin model; which one it was can still be read from
                // the returned model's Type property.
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    questRewardModel = new QuestRewardAsCoinModel();
                    break;
                case ObjectType.Character:
                    var characterMstModel = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(missionCompleteRewardRecord.objectId);
                    questRewardModel = new QuestRewardAsCharacterModel(characterMstModel);
                    break;
                case ObjectType.Money:
                    questRewardModel = new QuestRewardAsGoldModel();
                    break;
            }

            return new QuestResultMissionCompleteModel(missionCompleteRewardRecord, questRewardModel);
        }
    }    
}

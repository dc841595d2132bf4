/*
 * Turns a drop reward record into a model whose display part depends on the object type. Item and
 * rare item look up an item master, card and rare card look up a card master, and money uses a
 * gold model. Any other type leaves the display part null.
 */
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestDropRewardModelFactory : AriesSingleton<QuestDropRewardModelFactory>
    {
        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestDropRewardModel Create(DropRewardListRecord dropRewardListRecord)
        {
            // QuestBaseRewardModel
            QuestBaseRewardModel questBaseRewardModel = null;

            // A null record becomes an empty record with no display model and is returned before
            // the switch, so the type is never read from null.
            if (dropRewardListRecord == null)
            {
                dropRewardListRecord = new DropRewardListRecord();
                return new QuestDropRewardModel(dropRewardListRecord, questBaseRewardModel);
            }

            switch ((Alice.Config.ObjectType)dropRewardListRecord.objectType)
            {
                case Alice.Config.ObjectType.Item:
                case Alice.Config.ObjectType.RareItem:
                    // The master lookups use the record's object id, and their results are handed
                    // to the reward wrappers as returned.
                    ItemMstModel itemMstModel = ItemMstModelRepository.Instance.GetByItemMstId(dropRewardListRecord.objectId);
                    questBaseRewardModel = new QuestRewardAsItemModel(itemMstModel);
                    break;

                case Alice.Config.ObjectType.Card:
                case Alice.Config.ObjectType.RareCard:
                    CardMstModel cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(dropRewardListRecord.objectId);
                    questBaseRewardModel = new QuestRewardAsCardModel(cardMstModel);
                    break;

                case Alice.Config.ObjectType.Money:
                    questBaseRewardModel = new QuestRewardAsGoldModel();
                    break;

                // Unhandled types still produce a model, with QuestRewardModel left null.
                default:
                    break;
            }

            QuestDropRewardModel questDropRewardModel =
                new QuestDropRewardModel(dropRewardListRecord, questBaseRewardModel);

            return questDropRewardModel;
        }
    }
}

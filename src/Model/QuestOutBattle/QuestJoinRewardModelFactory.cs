/*
 * Singleton that turns a stage reward record into a QuestJoinRewardModel. It picks a typed reward
 * model from the record's object type, looking up item or card master data by object id where the
 * type needs it. A missing record yields a model built on an empty record and a non-reward model.
 */
using Alice.Config;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestJoinRewardModelFactory : AriesSingleton<QuestJoinRewardModelFactory>
    {
        /// <summary>
        /// QuestRewardModelのみ生成する
        /// </summary>
        /// <param name="stageNextRewardRecord"></param>
        /// <param name="isStageRewardComplete"></param>
        public QuestJoinRewardModel Create(StageNextRewardRecord stageNextRewardRecord, bool isStageRewardComplete)
        {
            // Starting value that is kept for a null record and for any object type not listed in
            // the switch.
            QuestBaseRewardModel questBaseRewardModel = new QuestRewardAsNonRewardModel();

            // 報酬が設定されていない場合、非報酬オブジェクトで作成して、生成を終える。存在はしないとして作成する
            if (stageNextRewardRecord == null)
            {
                // An empty record stands in so the model's getters do not hit a null record.
                // Exists then depends on that record's questStageMstId.
                stageNextRewardRecord = new StageNextRewardRecord();
                return new QuestJoinRewardModel(stageNextRewardRecord, isStageRewardComplete, questBaseRewardModel);
            }
            // 報酬の種類を確認して、生成を終える
            ObjectType rewardObjectType = (ObjectType) stageNextRewardRecord.objectType;
            // Item and RareItem share one branch, as do Card and RareCard, and both coin types.
            // Money maps to the gold model.
            switch (rewardObjectType)
            {
                case ObjectType.Item:
                case ObjectType.RareItem:
                    // Looks up master data by objectId. The result is passed on without a null
                    // check.
                    ItemMstModel itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(stageNextRewardRecord.objectId);
                    questBaseRewardModel = new QuestRewardAsItemModel(itemMstModel);
                    break;
                case ObjectType.Card:
                case ObjectType.RareCard:
                    CardMstModel cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(stageNextRewardRecord.objectId);
                    questBaseRewardModel = new QuestRewardAsCardModel(cardMstModel);
                    break;
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    questBaseRewardModel = new QuestRewardAsCoinModel();
                    break;
                case ObjectType.Money:
                    questBaseRewardModel = new QuestRewardAsGoldModel();
                    break;
            }

            return new QuestJoinRewardModel(stageNextRewardRecord, isStageRewardComplete, questBaseRewardModel);
        }
    }
}

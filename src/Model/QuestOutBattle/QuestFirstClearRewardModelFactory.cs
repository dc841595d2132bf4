/*
 * Builds QuestFirstClearRewardModel objects from stage data and picks a reward model by the
 * record's clearRewardObjectType. Items and cards are looked up in their master repositories by
 * clearRewardObjectId. Coins and money get models with no master lookup, and any other type keeps
 * QuestRewardAsNonRewardModel. The second Create copies fields from a QuestAliceStageDataModel
 * into a fresh record and passes it to the first Create.
 */
using Aries.Common;
using Alice.Data.QuestOutBattle;
using Alice.Config;
using Alice.Model.Item;
using Alice.Model.Character;
using Alice.Model.Card;

namespace Alice.Model.QuestOutBattle
{
	public class QuestFirstClearRewardModelFactory : AriesSingleton<QuestFirstClearRewardModelFactory>
	{
		public QuestFirstClearRewardModelFactory ()
		{
		}

		public QuestFirstClearRewardModel Create (StageDataRecord stageDataRecord)
		{
			// This default covers both the null case and any object type that the switch below
			// does not list.
			QuestBaseRewardModel questBaseRewardModel = new QuestRewardAsNonRewardModel ();

			if (stageDataRecord == null) {
				// A null record is replaced with a fresh one so the model's getters have an object
				// to read. The reward stays the non-reward model.
				stageDataRecord = new StageDataRecord ();

				return new QuestFirstClearRewardModel (stageDataRecord, questBaseRewardModel);
			}

			switch ((ObjectType)stageDataRecord.clearRewardObjectType) {
				// Item and RareItem share one path, as do Card and RareCard, and both paths look
				// up master data by clearRewardObjectId.
				case ObjectType.Item:
				case ObjectType.RareItem:
					ItemMstModel itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId (stageDataRecord.clearRewardObjectId);
					questBaseRewardModel = new QuestRewardAsItemModel (itemMstModel);
					break;
				case ObjectType.Card:
				case ObjectType.RareCard:
					CardMstModel cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId (stageDataRecord.clearRewardObjectId);
					questBaseRewardModel = new QuestRewardAsCardModel (cardMstModel);
					break;
				case ObjectType.CurrentCoin:
				case ObjectType.FreeCoin:
					questBaseRewardModel = new QuestRewardAsCoinModel ();
					break;
				case ObjectType.Money:
					questBaseRewardModel = new QuestRewardAsGoldModel ();
					break;
			}

			return new QuestFirstClearRewardModel (stageDataRecord, questBaseRewardModel);
		}

		public QuestFirstClearRewardModel Create (QuestAliceStageDataModel questAliceStageDataModel)
		{
			// hasGotFirstReward is not copied, so HasGotReward reports whatever a new
			// StageDataRecord holds.
			var stageDataRecord = new StageDataRecord ();
			stageDataRecord.questStageId = questAliceStageDataModel.QuestStageMstId;
			stageDataRecord.stageStatus = (int)questAliceStageDataModel.StageStatus;
			stageDataRecord.clearRewardObjectType = questAliceStageDataModel.ClearRewardObjectType;
			stageDataRecord.clearRewardObjectId = questAliceStageDataModel.ClearRewardObjectId;
			stageDataRecord.clearRewardNum = questAliceStageDataModel.ClearRewardNum;

			return Create (stageDataRecord);
		}
	}
}

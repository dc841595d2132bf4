/*
 * Describes the first clear reward of one stage. It reads the reward type, id, count, stage status
 * and claim flag from the held StageDataRecord, and carries the reward resolved by the factory as
 * a QuestBaseRewardModel.
 */
using Alice.Config;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Item;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	[Dump]
	public class QuestFirstClearRewardModel : IQuestRewardModel
	{
		private StageDataRecord stageDataRecord;

		public QuestFirstClearRewardModel (
			StageDataRecord stageDataRecord,
			QuestBaseRewardModel questBaseRewardModel)
		{
			this.stageDataRecord = stageDataRecord;
			QuestRewardModel = questBaseRewardModel;
		}

		public QuestBaseRewardModel QuestRewardModel { get; private set; }

		public int ObjectType {
			get {
				return stageDataRecord.clearRewardObjectType;
			}
		}

		public int ObjectId {
			get {
				return stageDataRecord.clearRewardObjectId;
			}
		}

		public int Num {
			get {
				return stageDataRecord.clearRewardNum;
			}
		}

		/// <summary>
		/// QuestFirstClearRewardModelFactory swaps a null record for a new empty one, so for models
		/// it creates this is true. On a null record the other getters would fail.
		/// </summary>
		public bool Exists {
			get {
				return stageDataRecord != null;
			}
		}

		public QuestStageStatueType StageStatus {
			get {
				// The cast has no range check, so a stageStatus with no named member gives an
				// unnamed enum value.
				return (QuestStageStatueType)stageDataRecord.stageStatus;
			}
		}

		public bool HasGotReward {
			get {
				return stageDataRecord.hasGotFirstReward;
			}
		}
	}
}

/*
 * Pairs one stage reward master entry with the matching round reward record, which may be null.
 * Display values come from the master entry. The two checks compare its TotalCount with a clear
 * count supplied by the caller.
 */
using System;
using Alice.Config;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
	public class QuestStageRoundRewardModel
	{
		QuestStageRewardMstModel stageRewardMstModel;
		/// <summary>
		/// Null when the factory found no record for this master entry.
		/// </summary>
		StageRoundRewardRecord stageRoundReward;

		public QuestStageRoundRewardModel(QuestStageRewardMstModel stageRewardMstModel, StageRoundRewardRecord stageRewardRecord)
		{
			this.stageRewardMstModel = stageRewardMstModel;
			this.stageRoundReward = stageRewardRecord;
		}

		public int QuestStageRewardMstId
		{
			get
			{
				return stageRewardMstModel.QuestStageRewardMstId;
			}
		}

		public int QuestStageMstId
		{
			get
			{
				return stageRewardMstModel.QuestStageMstId;
			}
		}

		public int TotalCount
		{
			get
			{
				return stageRewardMstModel.TotalCount;
			}
		}

		public ObjectType Type{
			get{
				return (ObjectType)stageRewardMstModel.ObjectType; 
			}
		}

		public int ObjectId{
			get{
				return stageRewardMstModel.ObjectId; 
			}
		}

		public int Num{
			get{
				return stageRewardMstModel.Num; 
			}
		}

		public bool IsNowGetReward(int clearCountAfter)
		{
			// Needs the record to be present, and TotalCount at most the given count. Example:
			// TotalCount 5 with a count of 5 gives true only if the record exists.
			return stageRoundReward != null && stageRewardMstModel.TotalCount <= clearCountAfter;
		}

		public bool IsGetReward(int clearCountAfter)
		{
			// Strictly less than. Example: TotalCount 5 gives false at a count of 5 and true at 6,
			// with or without a record.
			return stageRewardMstModel.TotalCount < clearCountAfter;
		}
	}
}

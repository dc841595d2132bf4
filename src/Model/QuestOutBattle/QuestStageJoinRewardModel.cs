/*
 * Exposes one stage join reward record as a typed object type, object id and amount.
 */
using System;
using Alice.Config;

namespace Alice.Model.QuestOutBattle
{
	public class QuestStageJoinRewardModel
	{
		/// <summary>
		/// Holds a single record despite the field name.
		/// </summary>
		Data.QuestOutBattle.StageJoinRewardRecord stageJoinRewardList;

		public QuestStageJoinRewardModel(Data.QuestOutBattle.StageJoinRewardRecord stageJoinRewardList)
		{
			this.stageJoinRewardList = stageJoinRewardList;
		}

		public ObjectType Type
		{
			get
			{
				return (ObjectType)stageJoinRewardList.objectType;
			}
		}
		
		public int ObjectId
		{
			get
			{
				return stageJoinRewardList.objectId;
			}
		}

		public int Num
		{
			get
			{
				return stageJoinRewardList.num;
			}
		}
	}
}

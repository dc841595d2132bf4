/*
 * Turns a stage's round reward records into models by walking that stage's reward master entries
 * and pairing each entry with its record by reward master id.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.QuestOutBattle;
using Alice.Config;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
	public class QuestStageRoundRewardModelFactory : AriesSingleton<QuestStageRoundRewardModelFactory>
	{
		public QuestStageRoundRewardModelFactory()
		{
		}

		public QuestStageRoundRewardModel Create(QuestStageRewardMstModel stageRewardMstModel, StageRoundRewardRecord stageRoundReward)
		{
			return new QuestStageRoundRewardModel(stageRewardMstModel, stageRoundReward);
		}

		public List<QuestStageRoundRewardModel> CreateList(int questStageMstId, StageRoundRewardRecord[] stageRoundRewardList)
		{
			// No records means an empty result, even when master entries exist for the stage.
			if (stageRoundRewardList.IsNullOrEmpty())
			{
				return new List<QuestStageRoundRewardModel>();
			}

			var retList = new List<QuestStageRoundRewardModel>();
			var rewardMstRecordList = AriesSingleton<QuestStageRewardMstModelRepository>.Instance.GetListByQuestStageMstId(questStageMstId);
			if(rewardMstRecordList.IsNullOrEmpty()){
				return retList;
			}

			// Produces one model per master entry, in repository order. Records that match no
			// master entry are dropped.
			foreach(QuestStageRewardMstModel stageRewardMstModel in rewardMstRecordList){
				// When several records share the id, the first one is used; when none match, null
				// is passed and IsNowGetReward is false for that entry.
				var rewardRecord = stageRoundRewardList.FirstOrDefault(record => record.questStageRewardMstId == stageRewardMstModel.QuestStageRewardMstId);
				retList.Add(Create(stageRewardMstModel,rewardRecord));
			}
			return retList;
		}
	}
}

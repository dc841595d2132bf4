/*
 * Wraps stage join reward records as models, either one record at a time or a whole array.
 */
using System.Collections.Generic;
using Alice.Data.QuestOutBattle;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.QuestOutBattle
{
	public class QuestStageJoinRewardModelFactory : AriesSingleton<QuestStageJoinRewardModelFactory>
	{
		public QuestStageJoinRewardModelFactory()
		{
		}
		
		public QuestStageJoinRewardModel Create(StageJoinRewardRecord stageJoinRewardList)
		{
			return new QuestStageJoinRewardModel(stageJoinRewardList);
		}
		
		public List<QuestStageJoinRewardModel> CreateList(StageJoinRewardRecord[] stageJoinRewardList)
		{
			var retList = new List<QuestStageJoinRewardModel>();
			// An empty array (or a null one, per IsNullOrEmpty) gives a new empty list, never
			// null.
			if( stageJoinRewardList.IsNullOrEmpty() )
			{
				return retList;
			}
			
			// One model per record, in array order.
			foreach(var rec in stageJoinRewardList)
			{
				retList.Add(Create(rec));
			}
			return retList;
		}
	}
}

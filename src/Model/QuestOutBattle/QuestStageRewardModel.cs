/*
 * Immutable holder of one stage's reward state: stage id, clear count, completion flag, stamp
 * rewards and the next stamp reward. All values are set in the constructor and the setters are
 * private.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    [Dump]
    public class QuestStageRewardModel
    {
        /// <summary>
        /// Takes already-built stamp models; the factory converts the raw records before calling
        /// this.
        /// </summary>
        public QuestStageRewardModel (int questStageMstId, int clearCount, bool completeStatus, List<StampRewardModel> stampRewardModelList, StampNextRewardModel stampNextRewardModel)
        {
            this.QuestStageMstId = questStageMstId;
            this.ClearCount = clearCount;
            this.CompleteStatus = completeStatus;
            this.StampRewardModelList = stampRewardModelList;
            this.StampNextRewardModel = stampNextRewardModel;
        }

        public int QuestStageMstId {
            get;
            private set;
        }

        public int ClearCount {
            get;
            private set;
        }

        public bool CompleteStatus {
            get;
            private set;
        }

        public List<StampRewardModel> StampRewardModelList {
            get;
            private set;
        }

        public StampNextRewardModel StampNextRewardModel {
            get;
            private set;
        }
    }
}

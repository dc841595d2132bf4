/*
 * Reward popup that takes its model through InitData in Show. It fills the next-reward parts and
 * the reward scroll list from that model, and only then runs the base Show. Data of any other type
 * leaves the popup unshown.
 */
using System;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class StageRoundRewardPopup : PopupView
    {
        /// <summary>
        /// Carries the model through the generic Show call.
        /// </summary>
        public class InitData
        {
            public QuestStageRewardModel questStageRewardModel;
            public InitData(QuestStageRewardModel questStageRewardModel)
            {
                this.questStageRewardModel = questStageRewardModel;
            }
        }
        
        [SerializeField] private NextStageRewardParts nextStageRewardParts;
        [SerializeField] private StageRewardScrollView stageRewardScrollView;
        
        private QuestStageRewardModel questStageRewardModel;
        
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (data is InitData)
            {
                var initData = data as InitData;

                questStageRewardModel = initData.questStageRewardModel;

                Initialize();
                base.Show(container, data, action);
            }
        }

        /// <summary>
        /// Expects questStageRewardModel to have been set by Show; called on its own, it uses
        /// whatever model was stored last.
        /// </summary>
        public void Initialize()
        {
            nextStageRewardParts.Initialize(questStageRewardModel.StampNextRewardModel);
            stageRewardScrollView.Initialize(questStageRewardModel);
        }
    }
}

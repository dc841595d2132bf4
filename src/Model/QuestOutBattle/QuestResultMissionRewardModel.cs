/*
 * Joins a mission's result state with its master data, so one object gives the mission's name and
 * description plus whether it was newly or already cleared.
 */
using Aries.Common;
using Boomlagoon.JSON;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionRewardModel
    {
        private QuestResultMissionRewardDataModel questResultMissionRewardDataModel;
        private QuestMissionMstModel questMissionMstModel;

        public QuestResultMissionRewardModel(QuestResultMissionRewardDataModel questResultMissionRewardDataModel, QuestMissionMstModel questMissionMstModel)
        {
            this.questResultMissionRewardDataModel = questResultMissionRewardDataModel;
            this.questMissionMstModel = questMissionMstModel;
        }

        /// <summary>
        /// Name and Description come from the master model, so they depend on the repository's
        /// lookup by mission id.
        /// </summary>
        public string Name
        {
            get { return questMissionMstModel.Name; }
        }

        public string Description
        {
            get { return questMissionMstModel.Description; }
        }

        /// <summary>
        /// Both clear flags are passed through from the data model, whose rules keep IsAlreadyClear
        /// and IsNewClear from ever both being true.
        /// </summary>
        public bool IsAlreadyClear
        {
            get { return questResultMissionRewardDataModel.IsAlreadyClear; }
        }

        public bool IsNewClear
        {
            get { return questResultMissionRewardDataModel.IsNewClear; }
        }
    }
}

/*
 * Singleton factory that builds a QuestUnitTopModel from the starting tab and the three per-tab
 * stage lists, handing the same list references straight to the constructor.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    public class QuestUnitTopModelFactory : AriesSingleton<QuestUnitTopModelFactory>
    {
        public QuestUnitTopModel Create(QuestUnitTopModel.TabType tabType,
                                        List<QuestJoinStageModel> stageModelAsRandomList,
                                        List<QuestJoinStageModel> stageModelAsFriendList,
                                        List<QuestJoinStageModel> stageModelAsGuildMemberList)
        {
            return new QuestUnitTopModel(tabType, stageModelAsRandomList, stageModelAsFriendList, stageModelAsGuildMemberList);
        }
    }
}

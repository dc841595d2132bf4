/*
 * Presents one quest scenario master record through read-only properties. These cover its own id,
 * the stage and character it belongs to, two story index values and its creation time. Scenario
 * type and view type are cast from stored integers to enums.
 */
using System;

using Alice.Data.Mst;

namespace Alice.Model.QuestOutBattle
{
    public class AliceQuestScenarioMstModel
    {
        private AliceQuestScenarioMstRecord aliceQuestScenarioMstRecord;

        public AliceQuestScenarioMstModel(AliceQuestScenarioMstRecord record)
        {
            this.aliceQuestScenarioMstRecord = record;
        }

        public int QuestScenarioMstId { get { return aliceQuestScenarioMstRecord.questScenarioMstId; } }
        public int QuestStageMstId { get { return aliceQuestScenarioMstRecord.questStageMstId; } }
        public int CharacterUniqueId { get { return aliceQuestScenarioMstRecord.characterUniqueId; } }
        public int MatchQuestStoryIndex { get { return aliceQuestScenarioMstRecord.matchQuestStoryIndex; } }
        public int OtherQuestStoryIndex { get { return aliceQuestScenarioMstRecord.otherQuestStoryIndex; } }
        /// <summary>
        /// Both casts skip range checks, so an undefined stored number comes back as an enum value
        /// with no named member.
        /// </summary>
        public QuestScenarioType ScenarioType { get { return (QuestScenarioType)aliceQuestScenarioMstRecord.scenarioType; } }
        public QuestViewType ViewType { get { return (QuestViewType) aliceQuestScenarioMstRecord.viewType; } }
        public DateTime CreatedTime { get { return aliceQuestScenarioMstRecord.createdTime; } }
    }
}

/*
 * None is 0, Scenario 1 and Poem 2, so these names carry different numbers in QuestScenarioType.
 */
namespace Alice.Model.QuestOutBattle
{
    public enum QuestStoryType
    {
        None,
        Scenario,
        Poem,
    }
}

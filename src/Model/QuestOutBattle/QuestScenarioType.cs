/*
 * Scenario kinds numbered by position: None is 0, CharacterMatch 1, Scenario 2 and Poem 3.
 */
namespace Alice.Model.QuestOutBattle
{
	public enum QuestScenarioType
	{
		None,

		CharacterMatch,

		// スクリプト
		Scenario,

		// 詩
		Poem,
	}
}

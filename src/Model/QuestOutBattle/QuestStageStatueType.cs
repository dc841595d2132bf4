/*
 * Stage states run from 0 to 3 in order, with Disable set apart at 9.
 */
namespace Alice.Model.QuestOutBattle
{
	public enum QuestStageStatueType
	{
		None = 0,
		New = 1,
		Clear = 2,
		Complete = 3,
		Disable = 9,
	}
}

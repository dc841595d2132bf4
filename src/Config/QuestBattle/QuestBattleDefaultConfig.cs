/*
 * Fixed quest battle values: wave change returns 2, both attack actions return 4, and the crystal
 * count to recovery is 20, plus a wave duration the GvG defaults lack.
 */
namespace Alice.Config.QuestBattle
{
	public class QuestBattleDefaultConfig : IQuestBattleConfig
	{
		public QuestBattleDefaultConfig()
		{
		}

		public float WaveChangeDuration
		{
			get
			{
				return 2f;
			}
		}
		
		public float NormalAttackActionDuration
		{
			get
			{
				return 4f;
			}
		}

		public float SkillAttackActionDuration
		{
			get
			{
				return 4f;
			}
		}

		public int CrystalCountToRecovery
		{
			get
			{
				return 20;
			}
		}
	}
}

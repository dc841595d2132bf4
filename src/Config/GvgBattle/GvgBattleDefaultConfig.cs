/*
 * Default GvG battle values: both attack action durations return 4 and the crystal count to
 * recovery returns 20, all fixed constants.
 */
namespace Alice.Config.GvgBattle
{
	public class GvgBattleDefaultConfig : IGvgBattleConfig
	{
		public GvgBattleDefaultConfig()
		{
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

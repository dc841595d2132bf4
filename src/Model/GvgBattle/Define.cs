using Alice.Data.GvgBattle;

namespace Alice.Model.GvgBattle
{
	/// <summary>
	/// Server codes that GvgBattleModel compares against, named by what the battle is doing.
	/// The values are those of GvgBattleSiegeMode and GvgBattleUltimateArtStatusType.
	/// </summary>
	public static class Define
	{
		public static class GvgBattle
		{
			public enum RoomSiege
			{
				Easy = (int)GvgBattleSiegeMode.Siege,
				Hard = (int)GvgBattleSiegeMode.Siege,
			}

			public enum UltimateArtStatus
			{
				WaitUltBattle = (int)GvgBattleUltimateArtStatusType.PrePare,
				PlayingMovie = (int)GvgBattleUltimateArtStatusType.WaitExec,
				PlayingBattle = (int)GvgBattleUltimateArtStatusType.AttackEff,
				RoomSpecialAction = (int)GvgBattleUltimateArtStatusType.InTime,
			}
		}
	}
}

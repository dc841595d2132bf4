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
				Easy = GvgBattleSiegeMode.Siege,
				Hard = GvgBattleSiegeMode.Siege,
			}

			public enum UltimateArtStatus
			{
				WaitUltBattle = GvgBattleUltimateArtStatusType.PrePare,
				PlayingMovie = GvgBattleUltimateArtStatusType.WaitExec,
				PlayingBattle = GvgBattleUltimateArtStatusType.AttackEff,
				RoomSpecialAction = GvgBattleUltimateArtStatusType.InTime,
			}
		}
	}
}

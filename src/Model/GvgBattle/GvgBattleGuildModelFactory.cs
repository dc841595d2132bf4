/*
 * Passes all five parts unchanged to the model constructor, with no null check here. The
 * constructor copies siege HP only when siege exists.
 */
using Alice.Data.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	public class GvgBattleGuildModelFactory : AriesSingleton<GvgBattleGuildModelFactory>
	{
		public GvgBattleGuildModel Create( GvgBattleGuildRecord guild, GvgBattleArtRecord art, GvgBattleCounterFlagRecord counterFlag, GvgBattleValue gvg, GvgBattleSiegeValue siege )
		{
			return new GvgBattleGuildModel( guild, art, counterFlag, gvg, siege );
		}
	}
}

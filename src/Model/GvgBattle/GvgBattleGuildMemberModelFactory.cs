/*
 * Wraps one member record in a model. A null record gives null instead of a model.
 */
using Alice.Data.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	public class GvgBattleGuildMemberModelFactory : AriesSingleton<GvgBattleGuildMemberModelFactory>
	{
		public GvgBattleGuildMemberModel Create( GvgBattleGuildMemberRecord member )
		{
			if( member == null ) return null;
			return new GvgBattleGuildMemberModel( member );
		}
	}
}

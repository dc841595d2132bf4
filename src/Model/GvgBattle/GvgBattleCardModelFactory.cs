/*
 * Builds a GvgBattleCardModel by looking up, on each call, the card master and skill master that
 * match the battle card's cardMstId and skillMstId in the local database.
 */
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.Mst;
using Alice.Data.GvgBattle;

namespace Alice.Model.GvgBattle
{
	public class GvgBattleCardModelFactory : AriesSingleton<GvgBattleCardModelFactory>
	{
		public GvgBattleCardModel Create( GvgBattleCardRecord card )
		{
			var cardMst  = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord> ().Find( r => r.cardMstId  == card.cardMstId  );
			var skillMst = AriesSingleton<Rdb>.Instance.GetDataSync<SkillMstRecord>().Find( r => r.skillMstId == card.skillMstId );

			return new GvgBattleCardModel( card, cardMst, skillMst );
		}
	}
}

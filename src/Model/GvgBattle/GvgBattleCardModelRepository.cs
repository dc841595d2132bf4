/*
 * Every query reads the gvgBattleCard collection on the GvgBattleDataManager singleton and matches
 * status as an int. The single lookups return null when no record matches.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Manager.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	/// <summary>
	/// Looks up the battle cards held by the battle data manager and wraps them as models; each
	/// lookup builds new model objects.
	/// </summary>
	public class GvgBattleCardModelRepository : AriesSingleton<GvgBattleCardModelRepository>
	{
		public GvgBattleCardModel FindById( int id )
		{
			// FirstOrDefault stops at the first record with that cardDataId, so any later
			// duplicates are never returned.
			var gvgBattleCardRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard.FirstOrDefault( r => r.cardDataId == id );
			if( gvgBattleCardRecord == null )
			{
				return null;
			}
			return AriesSingleton<GvgBattleCardModelFactory>.Instance.Create( gvgBattleCardRecord );
		}

		public IEnumerable<GvgBattleCardModel> FindByStatus( StatusType type )
		{
			// The query is deferred. Each enumeration reads the current card list and builds fresh
			// models.
			return AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard.Where( r => r.status == (int)type ).Select( r => AriesSingleton<GvgBattleCardModelFactory>.Instance.Create( r ) );
		}

		public IEnumerable<GvgBattleCardModel> FindByAll()
		{
			return AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard.Select( r => AriesSingleton<GvgBattleCardModelFactory>.Instance.Create( r ) );
		}

		public GvgBattleCardModel FindLeastViewSequenceByStatusType( StatusType type )
		{
			// OrderBy is stable, so ties on viewSequence go to the earliest record in the list.
			// For example, sequences 3, 1, 1 give the first 1.
			var gvgBattleCardRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCard.Where( r => r.status == (int)type ).OrderBy( r => r.viewSequence ).FirstOrDefault();
			if( gvgBattleCardRecord == null )
			{
				return null;
			}
			return AriesSingleton<GvgBattleCardModelFactory>.Instance.Create( gvgBattleCardRecord );
		}
	}
}

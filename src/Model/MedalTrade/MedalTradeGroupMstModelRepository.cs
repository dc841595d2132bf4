/*
 * Lists every medal trade group master record in the local Rdb store as models, one per record,
 * and can clear that table.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeGroupMstModelRepository : AriesSingleton<MedalTradeGroupMstModelRepository>
    {
		public List<MedalTradeGroupMstModel> GetAll()
		{
			var medalTradeGroupMstRecords = Rdb.Instance.GetDataSync<MedalTradeGroupMstRecord>();

			return medalTradeGroupMstRecords.Select( x => MedalTradeGroupMstModelFactory.Instance.Create( x ) ).ToList();
		}

		public void DebugDeleteMedalTradeGroupMstRecord()
		{
			// Removes all group master records locally, so the next GetAll finds no records.
			Rdb.Instance.DeleteAll<MedalTradeGroupMstRecord>();
		}
	}
}

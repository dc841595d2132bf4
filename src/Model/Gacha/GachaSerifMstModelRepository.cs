/*
 * Reads gacha serif master records from the local Rdb store and wraps them through the factory
 * singleton. Unlike the other gacha repositories, it implements no IGachaRepository and returns
 * its Select directly.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaSerifMstModelRepository : AriesSingleton<GachaSerifMstModelRepository>
	{
		public IEnumerable<GachaSerifMstModel> GetGachaSerifMstModelList()
		{
			IEnumerable<GachaSerifMstRecord> records = Rdb.Instance.GetDataSync<GachaSerifMstRecord>(null);

			// The records are fetched now, but the models are built lazily and anew on each
			// enumeration.
			return records.Select(gachaSerifMstRecord =>
				GachaSerifMstModelFactory.Instance.Create(gachaSerifMstRecord));
		}

		public GachaSerifMstModel GetByMstId(int gachaSerifMstId)
		{
			return GachaSerifMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<GachaSerifMstRecord>(null).Find(
					record => record.gachaSerifMstId == gachaSerifMstId));
		}

		public void DebugDeleteGachaSerifMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaSerifMstRecord>();
		}
	}
}

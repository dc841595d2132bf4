/*
 * Reads gacha master records from the local Rdb store and wraps them in models through the factory
 * singleton. The records are fetched at call time, while Select defers building the models until
 * the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaMstModelRepository : AriesSingleton<GachaMstModelRepository>, IGachaRepository
	{
		public IEnumerable<GachaMstModel> GetGachaModelList<GachaMstModel>()
		{
			IEnumerable<GachaMstRecord> records = Rdb.Instance.GetDataSync<GachaMstRecord>(null);

			return records.Select(gachaMstRecord =>
				GachaMstModelFactory.Instance.Create(gachaMstRecord)) as IEnumerable<GachaMstModel>;
		}

		public GachaMstModel GetByMstId(int gachaMstId)
		{
			// Find yields the record type's default when no id matches, and that result is wrapped
			// without a check.
			return GachaMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<GachaMstRecord>(null).Find(record => record.gachaMstId == gachaMstId));
		}

		public void DebugDeleteGachaMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaMstRecord>();
		}
	}
}

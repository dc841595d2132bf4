/*
 * Wraps gacha bonus master records from Rdb in models. The repository reads every record
 * synchronously, then either wraps all of them or finds one by id. In both cases it builds each
 * model through the factory singleton.
 */
using Alice.Data.Mst;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaBonusMstModel
	{
		public GachaBonusMstRecord gachaBonusMstRecord;

		public GachaBonusMstModel(GachaBonusMstRecord gachaBonusMstRecord)
		{
			this.gachaBonusMstRecord = gachaBonusMstRecord;
		}
	}

	public class GachaBonusMstModelFactory : AriesSingleton<GachaBonusMstModelFactory>
	{
		public GachaBonusMstModel Create(GachaBonusMstRecord gachaBonusMstRecord)
		{
			return new GachaBonusMstModel(gachaBonusMstRecord);
		}
	}

	public class GachaBonusMstModelRepository : AriesSingleton<GachaBonusMstModelRepository>
	{
		public IEnumerable<GachaBonusMstModel> GetGachaBonusMstModelList()
		{
			// The returned sequence is lazy, so the factory runs only when the caller enumerates
			// it, and again on each enumeration.
			var records = Rdb.Instance.GetDataSync<GachaBonusMstRecord>(null);
			return records.Select(gachaBonusMstRecord => GachaBonusMstModelFactory.Instance.Create(gachaBonusMstRecord));
		}

		public GachaBonusMstModel GetByMstId(int gachaBonusMstId)
		{
			var records = Rdb.Instance.GetDataSync<GachaBonusMstRecord>(null);
			// When no record has this id, Find returns null and the model is built around null.
			// The method does not return null in that case.
			var record = records.Find(gachaBonusMstRecord => gachaBonusMstRecord.gachaBonusMstId == gachaBonusMstId);
			return GachaBonusMstModelFactory.Instance.Create(record);
		}

		public void DebugDeleteGachaBonusMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaBonusMstRecord>();
		}
	}
}

/*
 * Reads gacha series master records from the local Rdb store and turns them into models through
 * the factory singleton, either as a full sequence or by id.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaSeriesMstModelRepository : AriesSingleton<GachaSeriesMstModelRepository>, IGachaRepository
	{
		public IEnumerable<GachaSeriesMstModel> GetGachaModelList<GachaSeriesMstModel>()
		{
			IEnumerable<GachaSeriesMstRecord> records = Rdb.Instance.GetDataSync<GachaSeriesMstRecord>(null);

			return records.Select(gachaSeriesMstRecord =>
				GachaSeriesMstModelFactory.Instance.Create(gachaSeriesMstRecord)) as IEnumerable<GachaSeriesMstModel>;
		}

		public GachaSeriesMstModel GetByMstId(int gachaSeriesMstId)
		{
			// When no record has the id, Find returns the record type's default, which is still
			// wrapped and returned.
			return GachaSeriesMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<GachaSeriesMstRecord>(null).Find(record =>
					record.gachaSeriesMstId == gachaSeriesMstId));
		}

		public void DebugDeleteGachaSeriesMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaSeriesMstRecord>();
		}
	}
}

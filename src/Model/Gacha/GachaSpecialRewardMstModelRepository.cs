/*
 * Reads gacha special reward master records from the local Rdb store and wraps them through the
 * factory singleton, either as a lazy sequence or by id.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaSpecialRewardMstModelRepository : AriesSingleton<GachaSpecialRewardMstModelRepository>
	{
		public IEnumerable<GachaSpecialRewardMstModel> GetGachaSpecialRewardMstModelList()
		{
			IEnumerable<GachaSpecialRewardMstRecord> records = Rdb.Instance.GetDataSync<GachaSpecialRewardMstRecord>(null);

			return records.Select(gachaSpecialRewardMstRecord =>
				GachaSpecialRewardMstModelFactory.Instance.Create(gachaSpecialRewardMstRecord));
		}

		/// <summary>
		/// Despite its name, gachaMstId is compared with gachaSpecialRewardMstId. A miss wraps the
		/// record type's default.
		/// </summary>
		public GachaSpecialRewardMstModel GetByMstId(int gachaMstId)
		{
			return GachaSpecialRewardMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<GachaSpecialRewardMstRecord>(null).Find(
					record => record.gachaSpecialRewardMstId == gachaMstId));
		}

		public void DebugDeleteGachaSpecialRewardMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaSpecialRewardMstRecord>();
		}
	}
}

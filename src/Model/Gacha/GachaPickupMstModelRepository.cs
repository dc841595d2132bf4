/*
 * Loads gacha pickup master records from the local Rdb store and wraps them through the factory.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Gacha
{
	public class GachaPickupMstModelRepository : AriesSingleton<GachaPickupMstModelRepository>, IGachaRepository
	{
		/// <summary>
		/// The type parameter shadows the model class. As a result, as yields the projected
		/// sequence only for the model type or a reference type it converts to, such as
		/// IGachaModel, and yields null otherwise.
		/// </summary>
		public IEnumerable<GachaPickupMstModel> GetGachaModelList<GachaPickupMstModel>()
		{
			List<GachaPickupMstRecord> records = Rdb.Instance.GetDataSync<GachaPickupMstRecord>(null);

			return records.Select(gachaPickupMstRecord =>
				GachaPickupMstModelFactory.Instance.Create(gachaPickupMstRecord)) as IEnumerable<GachaPickupMstModel>;
		}

		public GachaPickupMstModel GetByGachaPickupMstId(int gachaPickupMstId)
		{
			return GachaPickupMstModelFactory.Instance.Create(
				Rdb.Instance.GetDataSync<GachaPickupMstRecord>(null).Find(
					record => record.gachaPickupMstId == gachaPickupMstId));
		}

		public void DebugDeleteGachaPickupMstRecord()
		{
			Rdb.Instance.DeleteAll<GachaPickupMstRecord>();
		}
	}
}

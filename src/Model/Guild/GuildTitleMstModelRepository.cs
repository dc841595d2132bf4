/*
 * Reads guild title master records from the local Rdb store and wraps them as GuildTitleMstModel
 * objects, rereading the store on every call. GetByGuildTitleMstId passes the result of Find
 * straight to the factory, and GuildTitleMstModel handles a null record.
 */
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildTitleMstModelRepository : AriesSingleton<GuildTitleMstModelRepository>
	{
		public List<GuildTitleMstModel> GetAll()
		{
			IEnumerable<GuildTitleMstRecord> records = Rdb.Instance.GetDataSync<GuildTitleMstRecord>(null);

			return records.Select(rec =>
			                      GuildTitleMstModelFactory.Instance.Create(rec)
			              ).ToList();
		}

		public GuildTitleMstModel GetByGuildTitleMstId(int guildTitleMstId)
		{
			var records = Rdb.Instance.GetDataSync<GuildTitleMstRecord>(null);

			return GuildTitleMstModelFactory.Instance.Create(records.Find(record => record.guildTitleMstId == guildTitleMstId));
		}

	}

}

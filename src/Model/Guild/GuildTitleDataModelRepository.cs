/*
 * Reads guild title data records from the local Rdb store on each call and converts each one into
 * a GuildTitleDataModel, keeping the order in which they come back.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Guild;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
	public class GuildTitleDataModelRepository : AriesSingleton<GuildTitleDataModelRepository>
	{
		public List<GuildTitleDataModel> GetAll()
		{
			IEnumerable<GuildTitleDataRecord> records = Rdb.Instance.GetDataSync<GuildTitleDataRecord>(null);

			return records.Select(rec => GuildTitleDataModelFactory.Instance.Create(rec)).ToList();
		}
	}
}

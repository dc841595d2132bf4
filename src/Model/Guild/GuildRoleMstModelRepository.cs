/*
 * Reads guild role master records from the local Rdb store and turns them into GuildRoleMstModel
 * objects through GuildRoleMstModelFactory. Each call rereads Rdb, and nothing is cached between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
	public class GuildRoleMstModelRepository : AriesSingleton<GuildRoleMstModelRepository>
	{
		public List<GuildRoleMstModel> GetAll ()
		{
			var records = Rdb.Instance.GetDataSync<GuildRoleMstRecord>(null);

			return records.Select(guildRoleMstRecord => GuildRoleMstModelFactory.Instance.Create(guildRoleMstRecord)).ToList();
		}

		public GuildRoleMstModel GetByGuildRoleMstId(int guildRoleMstId)
		{
			var records = Rdb.Instance.GetDataSync<GuildRoleMstRecord>(null);

			// Every call searches all records read from Rdb for a matching id and wraps whatever
			// record Find returns.
			return GuildRoleMstModelFactory.Instance.Create(records.Find(record => record.guildRoleMstId == guildRoleMstId));
		}

		/// <summary>
		/// デバッグ用 Rdb にあるデータを削除するだけで API は呼ばない
		/// </summary>
		public void DebugDeleteGuildRoleMstRecord()
		{
			Rdb.Instance.DeleteAll<GuildRoleMstRecord>();
		}

	}
}

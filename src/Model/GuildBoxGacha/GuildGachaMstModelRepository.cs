/*
 * Reads guild gacha master records from the local database and wraps them through
 * GuildGachaMstModelFactory, either one by id or all of them.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;

namespace Alice.Model.GuildBoxGacha
{
    public class  GuildGachaMstModelRepository:AriesSingleton<GuildGachaMstModelRepository>  
    {

        public IEnumerable<GuildGachaMstModel> GetGachaModelList<GuildGachaMstModel>()
        {
            // Select is lazy, so the factory runs while the caller enumerates. The as cast returns
            // null unless the type argument matches the wrapped model type.
            return AriesSingleton<Rdb>.Instance.GetDataSync<GuildGachaMstRecord>().Select(guildGachaMstRecord => AriesSingleton<GuildGachaMstModelFactory>.Instance.Create(guildGachaMstRecord)) as IEnumerable<GuildGachaMstModel>;
        }

        public GuildGachaMstModel GetByMstId(int guildGachaMstId)
        {
            var record =  AriesSingleton<Rdb>.Instance.GetDataSync<GuildGachaMstRecord>().Find(guildGachaMstRecord => guildGachaMstRecord.guildGachaMstId == guildGachaMstId);
            return AriesSingleton<GuildGachaMstModelFactory>.Instance.Create(record);
        }

        public void DebugDeleteGuildGachaMstRecord()
        {
            // Empties the whole guild gacha master table in the local database.
            AriesSingleton<Rdb>.Instance.DeleteAll<GuildGachaMstRecord>();
        }
    }


}

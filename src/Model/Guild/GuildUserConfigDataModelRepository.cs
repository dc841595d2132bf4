/*
 * Reads and writes guild user config records in the local database and returns them wrapped in
 * GuildUserConfigDataModel.
 */
using System.Linq;
using Aries.Common;
using Alice.Data.Guild;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
    public class GuildUserConfigDataModelRepository : AriesSingleton<GuildUserConfigDataModelRepository>
    {
        public GuildUserConfigDataModel GetByUserId(int userId)
        {
            // FirstOrDefault yields null when no record has this userId, and the factory still
            // returns a model backed by a fresh record.
            var record = AriesSingleton<Rdb>.Instance.GetDataSync<GuildUserConfigDataRecord>()
                .Where(r => r.userId == userId)
                .FirstOrDefault();
            return AriesSingleton<GuildUserConfigDataModelFactory>.Instance.Create(record);
        }

        public void Update(GuildUserConfigDataRecord uuildUserConfigDataRecord)
        {
            // The table is emptied first, so afterwards it holds just the passed record.
            AriesSingleton<Rdb>.Instance.DeleteAll<GuildUserConfigDataRecord>();
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(uuildUserConfigDataRecord);
        }
    }
}

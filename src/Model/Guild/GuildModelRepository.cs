/*
 * Reads and replaces the locally stored guild records. GetOwn takes the first row of the guild
 * data, own data and user config tables and passes them to GuildModelFactory, which substitutes
 * empty records for missing rows.
 */
using System.Linq;
using Alice.Data.Guild;
using Alice.Net.Http.Guild;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
    public class GuildModelRepository : AriesSingleton<GuildModelRepository>
    {
        public GuildModelRepository()
        {
        }

        /// <summary>
        /// 自分自身のギルドモデルの取得
        /// </summary>
        public GuildModel GetOwn()
        {
            GuildDataRecord guildDataRecord = Rdb.Instance.GetDataSync<GuildDataRecord>(null).FirstOrDefault();
            GuildOwnDataRecord guildOwnDataRecord = Rdb.Instance.GetDataSync<GuildOwnDataRecord>(null).FirstOrDefault();
            GuildUserConfigDataRecord guildUserConfigDataRecord = Rdb.Instance.GetDataSync<GuildUserConfigDataRecord>(null).FirstOrDefault();
            return GuildModelFactory.Instance.Create(guildDataRecord, guildOwnDataRecord, guildUserConfigDataRecord);
        }

        /// <summary>
        /// ギルド関連レコードをすべて削除
        /// </summary>
        public void DeleteAll()
        {
            Rdb.Instance.DeleteAll<GuildDataRecord>();
            Rdb.Instance.DeleteAll<GuildOwnDataRecord>();
            Rdb.Instance.DeleteAll<GuildUserConfigDataRecord>();
        }

        /// <summary>
        /// ギルドデータのレコードの更新
        /// </summary>
        public void Update(GuildDataRes res)
        {
            // Clears all three tables first so rows from an earlier response cannot sit beside the
            // new ones, since GetOwn reads only the first row of each.
            DeleteAll();
            Rdb.Instance.RegistrationDataAtLocalDB(res);
        }

        public void Update(GuildDataRecord guildDataRecord)
        {
            // Replaces only the guild data table; own data and user config rows stay as they are.
            Rdb.Instance.DeleteAll<GuildDataRecord>();
            Rdb.Instance.RegistrationDataAtLocalDB(guildDataRecord);
        }
    }
}

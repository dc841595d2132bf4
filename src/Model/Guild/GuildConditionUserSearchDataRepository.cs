/*
 * Stores the guild user search conditions, join type and action type, as a local Rdb record that
 * Get reads back and Update replaces.
 */
using System.Linq;
using Alice.Data.Guild;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
	public class GuildConditionUserSearchDataRepository : AriesSingleton<GuildConditionUserSearchDataRepository>
	{
		public GuildConditionsUserSearchDataModel Get()
		{
			GuildConditionsUserSearchRecord record =
				Rdb.Instance.GetDataSync<GuildConditionsUserSearchRecord>(null).FirstOrDefault();

			return GuildConditionsUserSearchDataModelFactory.Instance.Create(record);
		}

		public void Update(int gvgJoinType, int actionType)
		{
			// Clearing first means the newly registered record is the only one, so Get's
			// FirstOrDefault returns it.
			Rdb.Instance.DeleteAll<GuildConditionsUserSearchRecord>();

			GuildConditionsUserSearchRecord guildConditionsUserSearchRecord = new GuildConditionsUserSearchRecord();
			guildConditionsUserSearchRecord.gvgJoinType = gvgJoinType;
			guildConditionsUserSearchRecord.actionType = actionType;

			Rdb.Instance.RegistrationDataAtLocalDB(guildConditionsUserSearchRecord);
		}
	}
}

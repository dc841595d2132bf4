/*
 * Keeps the guild search conditions as a local Rdb record. Get reads the first stored record, and
 * Update replaces all stored records with one new one.
 */
using System.Linq;
using Alice.Data.Guild;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Guild
{
	public class GuildConditionSearchDataRepository : AriesSingleton<GuildConditionSearchDataRepository>
	{
		public GuildConditionsSearchDataModel Get()
		{
			// With no stored record, FirstOrDefault gives null, and the model constructor swaps
			// that null for a new record.
			GuildConditionsSearchRecord record =
				Rdb.Instance.GetDataSync<GuildConditionsSearchRecord>(null).FirstOrDefault();

			return GuildConditionsSearchDataModelFactory.Instance.Create(record);
		}

		public void Update(int gvgTimeType, int styleType, int gvgJoinType, int actionType)
		{
			// Deleting before registering leaves only the record written next, so Get's
			// FirstOrDefault sees the newest values.
			Rdb.Instance.DeleteAll<GuildConditionsSearchRecord>();
			
			GuildConditionsSearchRecord guildConditionsSearchRecord = new GuildConditionsSearchRecord();
			guildConditionsSearchRecord.gvgTimeType = gvgTimeType;
			guildConditionsSearchRecord.styleType = styleType;
			guildConditionsSearchRecord.gvgJoinType = gvgJoinType;
			guildConditionsSearchRecord.actionType = actionType;
			
			Rdb.Instance.RegistrationDataAtLocalDB(guildConditionsSearchRecord);
		}
	}
}

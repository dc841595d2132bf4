/*
 * Read-only view over one GuildTitleDataRecord that ties a guild (GuildDataId) to a title master
 * entry (GuildTitleMstId). GuildTitleModelFactory uses GuildTitleMstId to fetch the matching
 * master model.
 */
using Alice.Data.Guild;
using System;

namespace Alice.Model.Guild
{
	public class GuildTitleDataModel
	{
		public GuildTitleDataModel(GuildTitleDataRecord guildTitleDataRecord)
		{
			this.guildTitleDataRecord = guildTitleDataRecord;
		}

		public int GuildTitleDataId
		{
			get { return guildTitleDataRecord.guildTitleDataId; }
		}

		public int GuildDataId
		{
			get { return guildTitleDataRecord.guildDataId; }
		}

		public int GuildTitleMstId
		{
			get { return guildTitleDataRecord.guildTitleMstId; }
		}

		public DateTime CreatedTime
		{
			get { return guildTitleDataRecord.createdTime; }
		}

		public DateTime UpdatedTime
		{
			get { return guildTitleDataRecord.updatedTime; }
		}

		private GuildTitleDataRecord guildTitleDataRecord;
	}
}

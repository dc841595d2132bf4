/*
 * Read-only view over one guild title master record, each property returning the stored field.
 */
using Alice.Data.Mst;
using System;

namespace Alice.Model.Guild
{
	public class GuildTitleMstModel
	{
		public GuildTitleMstModel(GuildTitleMstRecord guildTitleMstRecord)
		{
			// A null record is replaced by a newly constructed GuildTitleMstRecord, so every
			// getter reads that record's fields instead of dereferencing null.
			if(guildTitleMstRecord == null)
			{
				guildTitleMstRecord = new GuildTitleMstRecord();
			}

			this.guildTitleMstRecord = guildTitleMstRecord;
		}

		public int GuildTitleMstId
		{
			get { return guildTitleMstRecord.guildTitleMstId; }
		}

		public string Name
		{
			get { return guildTitleMstRecord.name; }
		}

		public string Detail
		{
			get { return guildTitleMstRecord.detail; }
		}

		public string AssetBundleName
		{
			get { return guildTitleMstRecord.assetBundleName; }
		}

		public string ResourceName
		{
			get { return guildTitleMstRecord.resourceName; }
		}

		public DateTime LimitTime
		{
			get { return guildTitleMstRecord.limitTime; }
		}

		public DateTime CreatedTime
		{
			get { return guildTitleMstRecord.createdTime; }
		}

		private GuildTitleMstRecord guildTitleMstRecord;
	}
}

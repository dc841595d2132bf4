/*
 * A read-only view over a guild user search record that exposes its GVG join and action types. A
 * null record is replaced with a new one, so reads never hit null.
 */
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
	public class GuildConditionsUserSearchDataModel
	{
		private GuildConditionsUserSearchRecord guildConditionsUserSearchRecord;

		public GuildConditionsUserSearchDataModel(GuildConditionsUserSearchRecord guildConditionsUserSearchRecord)
		{
			if (guildConditionsUserSearchRecord == null)
			{
				guildConditionsUserSearchRecord = new GuildConditionsUserSearchRecord();
			}

			this.guildConditionsUserSearchRecord = guildConditionsUserSearchRecord;
		}

		public int GvgJoinType
		{
			get { return guildConditionsUserSearchRecord.gvgJoinType; }
		}

		public int ActionType
		{
			get { return guildConditionsUserSearchRecord.actionType; }
		}
	}
}

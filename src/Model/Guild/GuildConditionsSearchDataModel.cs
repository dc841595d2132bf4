/*
 * A read-only view over a guild search conditions record that exposes its GVG time, style, GVG
 * join and action types as ints.
 */
using Alice.Data.Guild;

namespace Alice.Model.Guild
{
	public class GuildConditionsSearchDataModel
	{
		private GuildConditionsSearchRecord guildConditionsSearchRecord;

		public GuildConditionsSearchDataModel(GuildConditionsSearchRecord guildConditionsSearchRecord)
		{
			// A null record, which Get passes when nothing is stored, is replaced by a new one, so
			// the properties never dereference null.
			if (guildConditionsSearchRecord == null)
			{
				guildConditionsSearchRecord = new GuildConditionsSearchRecord();
			}

			this.guildConditionsSearchRecord = guildConditionsSearchRecord;
		}

		public int GvgTimeType
		{
			get { return guildConditionsSearchRecord.gvgTimeType; }
		}

		public int StyleType
		{
			get { return guildConditionsSearchRecord.styleType; }
		}

		public int GvgJoinType
		{
			get { return guildConditionsSearchRecord.gvgJoinType; }
		}
		
		public int ActionType
		{
			get { return guildConditionsSearchRecord.actionType; }
		}
	}
}

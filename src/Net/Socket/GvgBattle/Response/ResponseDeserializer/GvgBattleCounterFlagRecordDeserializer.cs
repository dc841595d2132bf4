/*
 * Decodes one counter-flag record, an element of the situation history's counter-flag array. After
 * a leading value, it reads the level, guild id, start time and end time in that order.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleCounterFlagRecordDeserializer : AbstractDeserializer<GvgBattleCounterFlagRecord>
	{
		public GvgBattleCounterFlagRecordDeserializer()
		{
		}

		public override GvgBattleCounterFlagRecord deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value yields null without reading the four fields.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleCounterFlagRecord self = new GvgBattleCounterFlagRecord ();
			self.level = readInt (reader).Value;
			self.guildDataId = readInt(reader).Value;
			self.startTime = readTimeString (reader).Value;
			self.endTime = readTimeString (reader).Value;
			return self;
		}
	}
}

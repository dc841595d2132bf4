/*
 * Decodes the siege value, the last field the situation-history deserializer reads: guild id, hp,
 * max hp, then a start and end time, after a leading value that can mark it absent.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSiegeValueDeserializer : AbstractDeserializer<GvgBattleSiegeValue>
	{
		public GvgBattleSiegeValueDeserializer()
		{
		}

		public override GvgBattleSiegeValue deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSiegeValue self = new GvgBattleSiegeValue ();
			// Order matters because all reads share one reader: hp comes before maxHp, and
			// swapping these lines would exchange the two values.
			self.guildDataId = readInt (reader).Value;
			self.hp = readInt(reader).Value;
			self.maxHp = readInt (reader).Value;
			self.startTime = readTimeString (reader).Value;
			self.endTime = readTimeString (reader).Value;
			return self;
		}
	}
}

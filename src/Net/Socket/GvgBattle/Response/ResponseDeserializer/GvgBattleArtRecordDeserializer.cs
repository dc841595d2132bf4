/*
 * Decodes one art record, an element of the situation history's art array. After a leading value
 * that can mark it absent, it reads six fields in fixed order.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleArtRecordDeserializer : AbstractDeserializer<GvgBattleArtRecord>
	{
		public GvgBattleArtRecordDeserializer()
		{
		}

		public override GvgBattleArtRecord deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleArtRecord self = new GvgBattleArtRecord ();
			self.artMstId = readInt (reader).Value;
			self.guildDataId = readInt(reader).Value;
			// name is kept as read, so it may be null. Every other field goes through .Value and
			// throws InvalidOperationException on a null read.
			self.name = readString (reader);
			self.startTime = readTimeString (reader).Value;
			self.endTime = readTimeString (reader).Value;
			self.initiator = readInt(reader).Value;
			return self;
		}
	}
}

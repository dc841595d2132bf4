/*
 * Decodes one art-influence record from a MessagePack reader. It first reads a leading value that
 * can mark the record as absent, then reads twelve fields in a fixed order.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleArtInfluenceDataDeserializer : AbstractDeserializer<GvgBattleArtInfluenceData>
	{
		public GvgBattleArtInfluenceDataDeserializer()
		{
		}

		public override GvgBattleArtInfluenceData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value means no record, so null is returned before any field is
			// read. Any other value is accepted as it is.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleArtInfluenceData self = new GvgBattleArtInfluenceData ();
			// Fields follow wire order, so reordering these lines shifts later values into the
			// wrong fields. Each .Value throws InvalidOperationException if its read yields null,
			// while name alone is stored exactly as read.
			self.artMstId = readInt (reader).Value;
			self.guildDataId = readInt (reader).Value;
			self.artActionFlag = readInt (reader).Value;
			self.name = readString (reader);
			self.startTime = readTimeString (reader).Value;
			self.endTime = readTimeString (reader).Value;
			self.gvgHistoryId = readInt (reader).Value;
			self.actionUserId = readInt (reader).Value;
			self.receivedUserId = readInt (reader).Value;
			self.receivedGuildDataId = readInt (reader).Value;
			self.actionFlag = readInt (reader).Value;
			self.actionValue = readInt (reader).Value;
			return self;
		}
	}
}

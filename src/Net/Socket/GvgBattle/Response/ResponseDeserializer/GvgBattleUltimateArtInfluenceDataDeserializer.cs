/*
 * Decodes one ultimate-art influence record. Its twelve fields follow the same layout as the
 * art-influence record, except that the third field is ultimateArtActionFlag.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleUltimateArtInfluenceDataDeserializer : AbstractDeserializer<GvgBattleUltimateArtInfluenceData>
	{
		public GvgBattleUltimateArtInfluenceDataDeserializer()
		{
		}

		public override GvgBattleUltimateArtInfluenceData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleUltimateArtInfluenceData self = new GvgBattleUltimateArtInfluenceData ();
			self.artMstId = readInt (reader).Value;
			self.guildDataId = readInt (reader).Value;
			self.ultimateArtActionFlag = readInt (reader).Value;
			// name is stored as read and can be null. Every other field uses .Value, which throws
			// InvalidOperationException on a null read, and the field order must match the stream.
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

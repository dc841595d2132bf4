/*
 * Decodes the ultimate-art value of the situation history, eleven fields in all: counts, ids,
 * status and needed count, then five times split around the winning guild id.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleUltimateArtValueDeserializer : AbstractDeserializer<GvgBattleUltimateArtValue>
	{
		public GvgBattleUltimateArtValueDeserializer()
		{
		}

		public override GvgBattleUltimateArtValue deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleUltimateArtValue self = new GvgBattleUltimateArtValue ();
			self.artCount = readInt (reader).Value;
			self.artMstId = readInt (reader).Value;
			self.ultimateArtMethodMstId = readInt (reader).Value;
			self.status = readInt (reader).Value;
			self.needCount = readInt (reader).Value;
			// Three time reads come before winGuildDataId and two after it. Keep that split
			// exactly as written, since each read takes the next value from the shared reader.
			self.startPreEffectTime = readTimeString (reader).Value;
			self.startPrepareTime = readTimeString (reader).Value;
			self.endPrepareTime = readTimeString (reader).Value;
			self.winGuildDataId = readInt (reader).Value;
			self.startTime = readTimeString (reader).Value;
			self.endTime = readTimeString (reader).Value;
			return self;
		}
	}
}

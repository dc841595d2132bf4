/*
 * Decodes the ultimate-art history of a schedule-info response: an array of ultimate-art influence
 * records, read with the factory's shared deserializer after a leading value.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleStartUltimateArtDataDeserializer : AbstractDeserializer<GvgBattleStartUltimateArtData>
	{
		public GvgBattleStartUltimateArtDataDeserializer()
		{
		}

		public override GvgBattleStartUltimateArtData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value returns null, so the parent's ultimateArtHistory can be
			// null while its other parts are set.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleStartUltimateArtData self = new GvgBattleStartUltimateArtData ();
			self.ultimateArtInfluence = readObjectArray<GvgBattleUltimateArtInfluenceData> (reader, DeserializerFactory.Instance.getGvgBattleUltimateArtInfluenceDataDeserializer());
			return self;
		}
	}
}

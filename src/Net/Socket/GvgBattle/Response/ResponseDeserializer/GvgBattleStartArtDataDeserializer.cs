/*
 * Decodes the art history of a schedule-info response: one array of art-influence records, built
 * with the same shared deserializer that the art-prepare response uses.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleStartArtDataDeserializer : AbstractDeserializer<GvgBattleStartArtData>
	{
		public GvgBattleStartArtDataDeserializer()
		{
		}

		public override GvgBattleStartArtData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value returns null, which leaves artHistory null in the
			// parent.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleStartArtData self = new GvgBattleStartArtData ();
			self.artInfluence = readObjectArray<GvgBattleArtInfluenceData> (reader, DeserializerFactory.Instance.getGvgBattleArtInfluenceDataDeserializer());
			return self;
		}
	}
}

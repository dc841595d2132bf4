/*
 * Decodes an art-prepare response whose only field is an array of art-influence records; each
 * element goes to the factory's shared art-influence deserializer.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleArtPrepareResDeserializer : AbstractDeserializer<GvgBattleArtPrepareRes>
	{
		public GvgBattleArtPrepareResDeserializer()
		{
		}

		public override GvgBattleArtPrepareRes deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value returns null without reading the array.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleArtPrepareRes self = new GvgBattleArtPrepareRes ();
			self.artInfluence = readObjectArray<GvgBattleArtInfluenceData> (reader, DeserializerFactory.Instance.getGvgBattleArtInfluenceDataDeserializer());
			return self;
		}
	}
}

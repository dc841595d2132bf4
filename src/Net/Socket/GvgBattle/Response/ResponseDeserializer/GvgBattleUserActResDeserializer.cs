/*
 * Decodes a user-act response, which the schedule-info response uses as its system AI act: one
 * array of user-act influence records, read with the factory's shared deserializer.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleUserActResDeserializer : AbstractDeserializer<GvgBattleUserActRes>
	{
		public GvgBattleUserActResDeserializer()
		{
		}

		public override GvgBattleUserActRes deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value returns null without reading the array.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleUserActRes self = new GvgBattleUserActRes ();
			self.influence = readObjectArray<GvgBattleUserActInfluenceData> (reader, DeserializerFactory.Instance.getGvgBattleUserActInfluenceDataDeserializer());
			return self;
		}
	}
}

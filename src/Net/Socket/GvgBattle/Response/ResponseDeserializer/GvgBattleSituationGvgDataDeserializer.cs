/*
 * Decodes the gvg-data part of the situation history, which holds only siegeMode as an integer
 * after a leading value.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSituationGvgDataDeserializer : AbstractDeserializer<GvgBattleSituationGvgData>
	{
		public GvgBattleSituationGvgDataDeserializer()
		{
		}

		public override GvgBattleSituationGvgData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			// A nil or zero leading value returns null, which leaves the parent's gvgData field
			// null.
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSituationGvgData self = new GvgBattleSituationGvgData ();
			self.siegeMode = readInt (reader).Value;
			return self;
		}
	}
}

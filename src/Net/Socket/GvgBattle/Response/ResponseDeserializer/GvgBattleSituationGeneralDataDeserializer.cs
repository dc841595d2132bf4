/*
 * Decodes the general-data part of the situation history, which carries a single time field after
 * the leading value.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSituationGeneralDataDeserializer : AbstractDeserializer<GvgBattleSituationGeneralData>
	{
		public GvgBattleSituationGeneralDataDeserializer()
		{
		}

		public override GvgBattleSituationGeneralData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSituationGeneralData self = new GvgBattleSituationGeneralData ();
			// .Value throws InvalidOperationException if the time read yields null; a nil or zero
			// leading value returns null instead.
			self.time = readTimeString (reader).Value;
			return self;
		}
	}
}

/*
 * Decodes one guild entry of the situation history: id, points, point rate, combo state, a combo
 * end time and an ultimate-art count, read in that order.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSituationGuildDataDeserializer : AbstractDeserializer<GvgBattleSituationGuildData>
	{
		public GvgBattleSituationGuildDataDeserializer()
		{
		}

		public override GvgBattleSituationGuildData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSituationGuildData self = new GvgBattleSituationGuildData ();
			self.guildDataId = readInt (reader).Value;
			self.point = readInt (reader).Value;
			// pointRate is the only field read with readFloat; the flag-like enableCombo48 is
			// still read as an int.
			self.pointRate = readFloat (reader).Value;
			self.comboCount = readInt (reader).Value;
			self.comboCurrentUserId = readInt (reader).Value;
			self.enableCombo48 = readInt (reader).Value;
			self.combo48EndTime = readTimeString (reader).Value;
			self.ultimateArtCount = readInt(reader).Value;
			return self;
		}
	}
}

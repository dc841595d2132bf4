/*
 * Decodes the situation history, the largest nested record. It reads a history id, then the gvg
 * and general objects, then four arrays of guild, member, art and counter-flag records, and last
 * the ultimate-art and siege objects. Every child deserializer comes from DeserializerFactory and
 * reads from the same reader, so this order must match the stream exactly.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSituationHistoryInfluenceDataDeserializer : AbstractDeserializer<GvgBattleSituationHistoryInfluenceData>
	{
		public GvgBattleSituationHistoryInfluenceDataDeserializer()
		{
		}

		public override GvgBattleSituationHistoryInfluenceData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSituationHistoryInfluenceData self = new GvgBattleSituationHistoryInfluenceData ();
			self.gvgHistoryId = readInt (reader).Value;

			// Each child deserializer reads its own leading value and can return null. So gvgData,
			// general, ultimateArt and siege may be null in a history record that is itself not
			// null.
			self.gvgData = DeserializerFactory.Instance.getGvgBattleSituationGvgDataDeserializer().deserialize(reader);
			self.general = DeserializerFactory.Instance.getGvgBattleSituationGeneralDataDeserializer().deserialize(reader);

			self.guild = readObjectArray<GvgBattleSituationGuildData> (reader, DeserializerFactory.Instance.getGvgBattleSituationGuildDataDeserializer());
			self.member = readObjectArray<GvgBattleSituationGuildMemberData> (reader, DeserializerFactory.Instance.getGvgBattleSituationGuildMemberDataDeserializer());
			self.art = readObjectArray<GvgBattleArtRecord> (reader, DeserializerFactory.Instance.getGvgBattleArtRecordDeserializer());
			self.counterFlag = readObjectArray<GvgBattleCounterFlagRecord> (reader, DeserializerFactory.Instance.getGvgBattleCounterFlagRecordDeserializer());

			self.ultimateArt = DeserializerFactory.Instance.getGvgBattleUltimateArtValueDeserializer().deserialize(reader);
			self.siege = DeserializerFactory.Instance.getGvgBattleSiegeValueDeserializer().deserialize(reader);
			return self;
		}
	}
}

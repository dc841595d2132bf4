/*
 * Decodes a schedule-info response, the top of the nested chain. It reads the situation history,
 * art history, ultimate-art history and system AI act, each with its own deserializer from
 * DeserializerFactory on the shared reader.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleSystemScheduleInfoResDeserializer : AbstractDeserializer<GvgBattleSystemScheduleInfoRes>
	{
		public GvgBattleSystemScheduleInfoResDeserializer()
		{
		}

		public override GvgBattleSystemScheduleInfoRes deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleSystemScheduleInfoRes self = new GvgBattleSystemScheduleInfoRes ();
			// These four reads must stay in this order to match the stream. Each child returns
			// null on a nil or zero leading value, so any of the four fields can be null
			// independently.
			self.gvgSituationHistory = DeserializerFactory.Instance.getGvgBattleSituationHistoryInfluenceDataDeserializer().deserialize(reader);
			self.artHistory = DeserializerFactory.Instance.getGvgBattleStartArtDataDeserializer().deserialize(reader);
			self.ultimateArtHistory = DeserializerFactory.Instance.getGvgBattleStartUltimateArtDataDeserializer().deserialize(reader);
			self.systemAiAct = DeserializerFactory.Instance.getGvgBattleUserActResDeserializer().deserialize(reader);
			return self;
		}
	}
}

/*
 * Decodes one user-act influence record of ten integer fields. They run from the history id and
 * the acting and receiving user ids, through SP used and the card and skill ids, to a killed flag
 * and the action flag and value.
 */
using Alice.Data.GvgBattle;
using MsgPack;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer
{
	public class GvgBattleUserActInfluenceDataDeserializer : AbstractDeserializer<GvgBattleUserActInfluenceData>
	{
		public GvgBattleUserActInfluenceDataDeserializer()
		{
		}

		public override GvgBattleUserActInfluenceData deserialize(MsgPackReader reader)
		{
			long? objectLength = readLong(reader);
			if (objectLength == null || (0 == objectLength && objectLength.HasValue)) {
				return null;
			}

			GvgBattleUserActInfluenceData self = new GvgBattleUserActInfluenceData ();
			self.gvgHistoryId = readInt (reader).Value;
			self.actionUserId = readInt (reader).Value;
			self.receivedUserId = readInt (reader).Value;
			self.actionType = readInt (reader).Value;
			self.usedSp = readInt (reader).Value;
			self.cardMstId = readInt (reader).Value;
			self.skillMstId = readInt (reader).Value;
			// killed is read as an int, not a boolean. Any null read here or above throws
			// InvalidOperationException through .Value.
			self.killed = readInt (reader).Value;
			self.actionFlag = readInt (reader).Value;
			self.actionValue = readInt (reader).Value;
			return self;
		}
	}
}

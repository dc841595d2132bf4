/*
 * Assembles a full battle-situation snapshot from a MsgPack stream by nesting other deserializers.
 * After its own size header and a history id, it reads a quest-data record, a general record, then
 * the guild, member and art arrays. QuestBattleSystemScheduleInfoRes reads this snapshot as its
 * questSituationHistory.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationHistoryInfluenceDataDeserializer : AbstractDeserializer<QuestBattleSituationHistoryInfluenceData> {
        public QuestBattleSituationHistoryInfluenceDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationHistoryInfluenceData
		 */
		public override QuestBattleSituationHistoryInfluenceData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationHistoryInfluenceData ret = new QuestBattleSituationHistoryInfluenceData();
              ret.questHistoryId = (int)this.readInt(reader);
              // Each nested deserializer reads its own size header from the shared reader. A null
              // or zero header there leaves only that field null, and parsing goes on with the
              // next field.
              ret.questData = DeserializerFactory.Instance.getQuestBattleSituationQuestDataDeserializer().deserialize(reader);
              ret.general = DeserializerFactory.Instance.getQuestBattleSituationGeneralDataDeserializer().deserialize(reader);
			ret.guild = this.readObjectArray<QuestBattleSituationGuildData>(reader,
			    DeserializerFactory.Instance.getQuestBattleSituationGuildDataDeserializer());
			ret.member = this.readObjectArray<QuestBattleSituationGuildMemberData>(reader,
			    DeserializerFactory.Instance.getQuestBattleSituationGuildMemberDataDeserializer());
			ret.art = this.readObjectArray<QuestBattleSituationArtData>(reader,
			    DeserializerFactory.Instance.getQuestBattleSituationArtDataDeserializer());
			return ret;
		}

	}

}

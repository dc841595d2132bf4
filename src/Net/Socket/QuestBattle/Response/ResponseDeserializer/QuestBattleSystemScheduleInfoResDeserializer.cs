/*
 * Top-level reader for a battle schedule-info message. After the size header it hands off, in
 * turn, to three nested deserializers: one for the situation snapshot, one for the system AI's
 * action result and one for the art history. Each consumes its own part of the same stream.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSystemScheduleInfoResDeserializer : AbstractDeserializer<QuestBattleSystemScheduleInfoRes> {
        public QuestBattleSystemScheduleInfoResDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSystemScheduleInfoRes
		 */
		public override QuestBattleSystemScheduleInfoRes deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSystemScheduleInfoRes ret = new QuestBattleSystemScheduleInfoRes();
              ret.questSituationHistory = DeserializerFactory.Instance.getQuestBattleSituationHistoryInfluenceDataDeserializer().deserialize(reader);
              // systemAiAct reuses the action-result layout of influence and mode-change arrays,
              // so it is read with the same deserializer used for user actions.
              ret.systemAiAct = DeserializerFactory.Instance.getQuestBattleUserActResDeserializer().deserialize(reader);
              ret.artHistory = DeserializerFactory.Instance.getQuestBattleStartArtDataDeserializer().deserialize(reader);
			return ret;
		}

	}

}

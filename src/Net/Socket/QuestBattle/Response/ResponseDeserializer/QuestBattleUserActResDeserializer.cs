/*
 * Decodes the result of a battle action from a MsgPack stream: a size header, an array of
 * action-influence records, then an array of mode-changed members.
 * QuestBattleSystemScheduleInfoRes also fills its systemAiAct field through the factory's
 * user-act-result deserializer.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleUserActResDeserializer : AbstractDeserializer<QuestBattleUserActRes> {
        public QuestBattleUserActResDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleUserActRes
		 */
		public override QuestBattleUserActRes deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleUserActRes ret = new QuestBattleUserActRes();
			// Each element is decoded by the factory's per-record deserializer, and each of those
			// checks its own size header.
			ret.influence = this.readObjectArray<QuestBattleUserActInfluenceData>(reader,
			    DeserializerFactory.Instance.getQuestBattleUserActInfluenceDataDeserializer());
			ret.modeChangeMember = this.readObjectArray<QuestBattleModeChangeMemberData>(reader,
			    DeserializerFactory.Instance.getQuestBattleModeChangeMemberDataDeserializer());
			return ret;
		}

	}

}

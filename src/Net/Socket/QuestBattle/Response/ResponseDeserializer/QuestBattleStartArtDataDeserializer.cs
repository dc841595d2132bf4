/*
 * Decodes the art data of a battle start from a MsgPack stream, using the same layout as
 * QuestBattleArtPrepareRes. It reads a size header, an array of art-influence records, then an
 * array of mode-changed members. QuestBattleSystemScheduleInfoRes reads this data as artHistory.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleStartArtDataDeserializer : AbstractDeserializer<QuestBattleStartArtData> {
        public QuestBattleStartArtDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleStartArtData
		 */
		public override QuestBattleStartArtData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleStartArtData ret = new QuestBattleStartArtData();
			ret.artInfluence = this.readObjectArray<QuestBattleArtInfluenceData>(reader,
			    DeserializerFactory.Instance.getQuestBattleArtInfluenceDataDeserializer());
			// This array is read after the influence array because both share one sequential
			// reader.
			ret.modeChangeMember = this.readObjectArray<QuestBattleModeChangeMemberData>(reader,
			    DeserializerFactory.Instance.getQuestBattleModeChangeMemberDataDeserializer());
			return ret;
		}

	}

}

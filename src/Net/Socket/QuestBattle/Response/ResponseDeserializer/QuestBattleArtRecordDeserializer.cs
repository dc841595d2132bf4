/*
 * Reads an art record from a MsgPack stream: a size header, then five fields in a fixed order,
 * namely two ints, a name string, and a start time and an end time. The same five fields open the
 * QuestBattleSituationArtData layout.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleArtRecordDeserializer : AbstractDeserializer<QuestBattleArtRecord> {
        public QuestBattleArtRecordDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleArtRecord
		 */
		public override QuestBattleArtRecord deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleArtRecord ret = new QuestBattleArtRecord();
              // Fields are consumed strictly in sequence, so this order must match the sender's;
              // reordering them shifts every later value.
              ret.artMstId = (int)this.readInt(reader);
              ret.guildDataId = (int)this.readInt(reader);
              ret.name = this.readString(reader);
ret.startTime = (System.DateTime)this.readTimeString(reader);
ret.endTime = (System.DateTime)this.readTimeString(reader);
			return ret;
		}

	}

}

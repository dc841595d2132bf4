/*
 * Reads one art entry of a battle situation from a MsgPack stream. After the size header it reads
 * the same five fields QuestBattleArtRecord reads, in the same order, plus one trailing int. The
 * history-influence reader collects these entries into its art array.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationArtDataDeserializer : AbstractDeserializer<QuestBattleSituationArtData> {
        public QuestBattleSituationArtDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationArtData
		 */
		public override QuestBattleSituationArtData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationArtData ret = new QuestBattleSituationArtData();
              ret.artMstId = (int)this.readInt(reader);
              ret.guildDataId = (int)this.readInt(reader);
              ret.name = this.readString(reader);
ret.startTime = (System.DateTime)this.readTimeString(reader);
ret.endTime = (System.DateTime)this.readTimeString(reader);
              // initiator comes last, so the first five values line up with an art record's
              // layout.
              ret.initiator = (int)this.readInt(reader);
			return ret;
		}

	}

}

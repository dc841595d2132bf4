/*
 * Decodes the general part of a battle situation, which holds a single time read after the size
 * header. QuestBattleSituationHistoryInfluenceData reads it as its general field.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationGeneralDataDeserializer : AbstractDeserializer<QuestBattleSituationGeneralData> {
        public QuestBattleSituationGeneralDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationGeneralData
		 */
		public override QuestBattleSituationGeneralData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationGeneralData ret = new QuestBattleSituationGeneralData();
              // Because of the header check above, the parent's general field can still be null,
              // even though this cast yields a plain DateTime.
              ret.time = (System.DateTime)this.readTimeString(reader);
			return ret;
		}

	}

}

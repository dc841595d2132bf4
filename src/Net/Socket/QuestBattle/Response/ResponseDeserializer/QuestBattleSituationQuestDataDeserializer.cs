/*
 * Reads the quest part of a battle situation from a MsgPack stream. After a size header come six
 * ints: the current wave number and wave id, a rarity value, battle status, result and continue
 * count.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationQuestDataDeserializer : AbstractDeserializer<QuestBattleSituationQuestData> {
        public QuestBattleSituationQuestDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationQuestData
		 */
		public override QuestBattleSituationQuestData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationQuestData ret = new QuestBattleSituationQuestData();
              ret.currentWaveNum = (int)this.readInt(reader);
              ret.currentQuestWaveMstId = (int)this.readInt(reader);
              // isRare is kept as an int, not a bool, and the remaining three status values follow
              // it in this order.
              ret.isRare = (int)this.readInt(reader);
              ret.battleStatus = (int)this.readInt(reader);
              ret.result = (int)this.readInt(reader);
              ret.continueCount = (int)this.readInt(reader);
			return ret;
		}

	}

}

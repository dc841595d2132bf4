/*
 * Reads one guild's battle-situation entry from a MsgPack stream. After a size header come three
 * ints: the guild id, its combo count and the user id tied to the current combo. The elements of
 * the history-influence reader's guild array come from here.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationGuildDataDeserializer : AbstractDeserializer<QuestBattleSituationGuildData> {
        public QuestBattleSituationGuildDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationGuildData
		 */
		public override QuestBattleSituationGuildData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationGuildData ret = new QuestBattleSituationGuildData();
              ret.guildDataId = (int)this.readInt(reader);
              ret.comboCount = (int)this.readInt(reader);
              ret.comboCurrentUserId = (int)this.readInt(reader);
			return ret;
		}

	}

}

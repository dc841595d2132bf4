/*
 * Reads one effect of a user action from a MsgPack stream. After a size header come thirteen ints
 * in a fixed order: history id, acting and receiving user and guild ids, action type, sp used,
 * card and skill ids, the mode-change and killed values, and an action flag and value.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleUserActInfluenceDataDeserializer : AbstractDeserializer<QuestBattleUserActInfluenceData> {
        public QuestBattleUserActInfluenceDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleUserActInfluenceData
		 */
		public override QuestBattleUserActInfluenceData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleUserActInfluenceData ret = new QuestBattleUserActInfluenceData();
              ret.questHistoryId = (int)this.readInt(reader);
              ret.actionUserId = (int)this.readInt(reader);
              ret.actionGuildDataId = (int)this.readInt(reader);
              // The receiver's ids follow the actor's ids in the same user-then-guild order.
              ret.receivedUserId = (int)this.readInt(reader);
              ret.receivedGuildDataId = (int)this.readInt(reader);
              ret.actionType = (int)this.readInt(reader);
              ret.usedSp = (int)this.readInt(reader);
              ret.cardMstId = (int)this.readInt(reader);
              ret.skillMstId = (int)this.readInt(reader);
              ret.modeChange = (int)this.readInt(reader);
              // modeChange and killed come through as ints rather than booleans.
              ret.killed = (int)this.readInt(reader);
              ret.actionFlag = (int)this.readInt(reader);
              ret.actionValue = (int)this.readInt(reader);
			return ret;
		}

	}

}

/*
 * Decodes one mode-changed member record from a MsgPack stream. After a size header it reads
 * fifteen values in a fixed order: a user id, a name string, then thirteen ints for guild, role,
 * rank and combat stats. Arrays of this record are read by QuestBattleArtPrepareRes,
 * QuestBattleStartArtData and QuestBattleUserActRes through the factory's getter for this
 * deserializer.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleModeChangeMemberDataDeserializer : AbstractDeserializer<QuestBattleModeChangeMemberData> {
        public QuestBattleModeChangeMemberDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleModeChangeMemberData
		 */
		public override QuestBattleModeChangeMemberData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleModeChangeMemberData ret = new QuestBattleModeChangeMemberData();
              ret.userId = (int)this.readInt(reader);
// The only value that isn't an int sits second, between userId and guildDataId. A reader that
// assumed every value is an int would misalign from this point on.
ret.name = this.readString(reader);
              ret.guildDataId = (int)this.readInt(reader);
              ret.roleType = (int)this.readInt(reader);
              ret.memberRank = (int)this.readInt(reader);
              ret.hp = (int)this.readInt(reader);
              ret.questSp = (int)this.readInt(reader);
              ret.attack = (int)this.readInt(reader);
              ret.defence = (int)this.readInt(reader);
              ret.magicAttack = (int)this.readInt(reader);
              ret.magicDefence = (int)this.readInt(reader);
              ret.maxHp = (int)this.readInt(reader);
              ret.questEnemyMstId = (int)this.readInt(reader);
              ret.modeType = (int)this.readInt(reader);
              ret.maxModeChangeNum = (int)this.readInt(reader);
			return ret;
		}

	}

}

/*
 * Decodes one guild member's battle state from a MsgPack stream. After a size header it reads
 * sixteen ints in a fixed order: ids, mode, current and maximum hp and quest sp, three flag-like
 * values, four effect levels and two target ranks. The history-influence reader builds its member
 * array from these.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleSituationGuildMemberDataDeserializer : AbstractDeserializer<QuestBattleSituationGuildMemberData> {
        public QuestBattleSituationGuildMemberDataDeserializer() :
        base() {
        }

		/**
		 * @param reader
		 * @return QuestBattleSituationGuildMemberData
		 */
		public override QuestBattleSituationGuildMemberData deserialize(MsgPackReader reader) {
            long? dataSize = this.readLong(reader);
			if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
				// データが取得できない場合は処理しない
				return null;
			}

			// デシリアライズ宣言
			QuestBattleSituationGuildMemberData ret = new QuestBattleSituationGuildMemberData();
              ret.userId = (int)this.readInt(reader);
              ret.guildDataId = (int)this.readInt(reader);
              ret.modeType = (int)this.readInt(reader);
              ret.hp = (int)this.readInt(reader);
              ret.questSp = (int)this.readInt(reader);
              ret.maxHp = (int)this.readInt(reader);
              ret.questSpMax = (int)this.readInt(reader);
              // isNoDamage, isAi and isAuto arrive as ints and are stored as ints, not booleans,
              // so callers compare them as numbers.
              ret.isNoDamage = (int)this.readInt(reader);
              ret.isAi = (int)this.readInt(reader);
              ret.isAuto = (int)this.readInt(reader);
              ret.attackEffectLevel = (int)this.readInt(reader);
              ret.defenceEffectLevel = (int)this.readInt(reader);
              ret.magicAttackEffectLevel = (int)this.readInt(reader);
              ret.magicDefenceEffectLevel = (int)this.readInt(reader);
              // The two target ranks are the last values read here. Anything the sender places
              // after them is left unread by this method.
              ret.enemyTargetMemberRank = (int)this.readInt(reader);
              ret.ownTargetMemberRank = (int)this.readInt(reader);
			return ret;
		}

	}

}

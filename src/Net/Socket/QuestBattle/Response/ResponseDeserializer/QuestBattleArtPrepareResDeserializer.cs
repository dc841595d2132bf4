/*
 * Turns an art-prepare response from a MsgPack stream into a QuestBattleArtPrepareRes. After a
 * leading size value it reads two object arrays, and each array's elements are decoded by a
 * deserializer fetched from DeserializerFactory.Instance. The layout is the same as the one
 * QuestBattleStartArtDataDeserializer reads.
 */
using MsgPack;
using Alice.Data.QuestBattle;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer {
    public class QuestBattleArtPrepareResDeserializer : AbstractDeserializer<QuestBattleArtPrepareRes> {
        public QuestBattleArtPrepareResDeserializer() :
        base() {
        }

        /**
         * @param reader
         * @return QuestBattleArtPrepareRes
         */
        public override QuestBattleArtPrepareRes deserialize(MsgPackReader reader) {
            // Every record starts with this size header, so the reader always moves past it before
            // any field is read.
            long? dataSize = this.readLong(reader);
            // A null or zero header returns null after consuming only the header. Any other value
            // does not limit the reads below.
            if ((null == dataSize) || (0L == (long)dataSize && null != dataSize)) {
                // データが取得できない場合は処理しない
                return null;
            }

            // デシリアライズ宣言
            QuestBattleArtPrepareRes ret = new QuestBattleArtPrepareRes();
            // [ja]艦技による影響を受けたデータ | [en]Data affected by artful skill
            ret.artInfluence = this.readObjectArray<QuestBattleArtInfluenceData>(reader,
                DeserializerFactory.Instance.getQuestBattleArtInfluenceDataDeserializer());
            // [ja]モードチェンジを受けた人のデータ | [en]Data of the person who received the mode change
            ret.modeChangeMember = this.readObjectArray<QuestBattleModeChangeMemberData>(reader,
                DeserializerFactory.Instance.getQuestBattleModeChangeMemberDataDeserializer());

            return ret;
        }

    }

}

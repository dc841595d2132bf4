/*
 * Reads one QuestBattleArtInfluenceData record as a leading count followed by twelve fields. It
 * uses the base class helpers in the order the values were written.
 */
using Alice.Data.QuestBattle;
using MsgPack;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer{
public class QuestBattleArtInfluenceDataDeserializer : AbstractDeserializer<QuestBattleArtInfluenceData>{

	public override QuestBattleArtInfluenceData deserialize( MsgPackReader reader )
	{
		long? arrayLength = readLong( reader );
		// Only a nil or zero count returns null. Any other count, whatever its value, continues,
		// and the count is not used again.
		if( !arrayLength.HasValue || ( ( arrayLength == 0 ) && arrayLength.HasValue ) ){
			return null;
		}
		QuestBattleArtInfluenceData deserializedData = new QuestBattleArtInfluenceData();
		// readInt(...).Value throws InvalidOperationException on nil, so every field except name
		// must be present.
		deserializedData.artMstId				= readInt( reader ).Value;				// 城MstID
		deserializedData.guildDataId			= readInt( reader ).Value;				// 城所属ギルドID
		deserializedData.artActionFlag			= readInt( reader ).Value;				// 城行動フラグ
		deserializedData.name					= readString( reader );					// 城名称
		// Unix seconds are converted to local time by readTimeString, and a nil value throws here
		// as well.
		deserializedData.startTime				= readTimeString( reader ).Value;		// プレイ開始日時
		deserializedData.endTime				= readTimeString( reader ).Value;		// プレイ終了日時
		deserializedData.questHistoryId			= readInt( reader ).Value;				// ギルドヒストリID
		deserializedData.actionUserId			= readInt( reader ).Value;				// 行動したUserID
		deserializedData.receivedUserId			= readInt( reader ).Value;				// 影響を受けたuserID
		deserializedData.receivedGuildDataId	= readInt( reader ).Value;				// 影響を受けたguildID
		deserializedData.actionFlag				= readInt( reader ).Value;				// 行動フラグ
		deserializedData.actionValue			= readInt( reader ).Value;				// 現状のaction毎の値
		return deserializedData;
	}
}
}

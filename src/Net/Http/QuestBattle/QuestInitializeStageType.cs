namespace Alice.Net.Http.QuestBattle
{
	/// <summary>
	/// Values start at 1; only Success means this caller created the room.
	/// </summary>
	public enum QuestInitializeStageType
    {
        /// <summary> 成功して、ルーム（戦闘ステート）が生成された </summary>
        Success = 1,

        /// <summary> 既にルームが開始している </summary>
        AlreadyPlayRoom = 2,

        /// <summary> 自分以外のユーザーによって、ルームが生成された </summary>
        OtherUserMakeRoom = 3,
    }
}

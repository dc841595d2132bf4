/*
 * Quest server events numbered 0 to 7 by position. Its SharedFromUser member is separate from the
 * one in QuestBattleSocketSharedStorageEvent.
 */
namespace Alice.Net.Socket.QuestBattle
{
    /// <summary>
    /// サーバーからのレスポンスイベント
    /// </summary>
    public enum QuestBattleSocketServerResponse
    {
        QuestSequenceChange,

        QuestSystemScheduleInfo,

        QuestSystemBattleOuttime,

        QuestUserAct,

        QuestUserRetire,

        QuestContinue,

        QuestArtPrepare,

        SharedFromUser,
    }
}

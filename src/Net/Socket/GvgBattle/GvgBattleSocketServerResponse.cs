/*
 * GvG server response events numbered 0 to 5 by position, with GvgExitRoom last.
 */
namespace Alice.Net.Socket.GvgBattle
{
    /// <summary>
    /// サーバーからのレスポンスイベント
    /// </summary>
    public enum GvgBattleSocketServerResponse
    {
		GvgSequenceChange,

		GvgSystemScheduleInfo,

		GvgSystemBattleOuttime,

		GvgUserAct,

		GvgArtPrepare,

		GvgExitRoom,
    }
}

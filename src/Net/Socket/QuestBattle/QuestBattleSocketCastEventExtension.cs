/*
 * Maps a cast event enum value to its event name by converting the member's name with
 * StringUtil.ToSnake.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using Alice.Config;
	using RenvaNix.Util;

	/// <summary>
	/// サーバーに投げかける時のイベント
	/// </summary>
	public static class QuestBattleSocketCastEventExtension
	{
		public static string ToCastEvent(this QuestBattleSocketCastEvent url)
		{
			return StringUtil.ToSnake(url.ToString());
		}
	}
}

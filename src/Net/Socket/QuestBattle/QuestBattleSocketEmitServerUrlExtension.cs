/*
 * Builds the reflector API URL for an emit action from "/json/quest_battle/" plus the snake-cased
 * enum member name, passed through AppUrl.GetApiUrlForReflector.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using Alice.Config;
	using RenvaNix.Util;

	/// <summary>
	/// サーバーに投げかける時のURL
	/// </summary>
	public static class QuestBattleSocketEmitServerUrlExtension
	{
		public static string ToEmitServerUrl(this QuestBattleSocketEmitServerUrl url)
		{
			return AppUrl.GetApiUrlForReflector("/json/quest_battle/" + StringUtil.ToSnake(url.ToString()));
		}
	}
}

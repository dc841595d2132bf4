/*
 * Gives the event name that the client attaches its handlers to: "response:" followed by the
 * snake-cased enum member name.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using RenvaNix.Util;

	/// <summary>
	/// サーバーから行動解決が終わった結果を受け取った時のコールバック
	/// </summary>
	public static class QuestBattleSocketServerResponseExtension
	{
		public static string ToServerResponse(this QuestBattleSocketServerResponse response)
		{
			return "response:" + StringUtil.ToSnake(response.ToString());
		}
	}
}

/*
 * Makes a server-response event name by prefixing "response:" to the enum member's name passed
 * through StringUtil.ToSnake.
 */
using RenvaNix.Util;

namespace Alice.Net.Socket.GvgBattle
{
	public static class GvgBattleSocketServerResponseExtension
	{
		public static string ToServerResponse( this GvgBattleSocketServerResponse response)
		{
            return "response:" + StringUtil.ToSnake(response.ToString());
		}
	}
}

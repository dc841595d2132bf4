/*
 * Builds a reflector API URL from the action: "/json/gvg/" plus the action's name passed through
 * StringUtil.ToSnake.
 */
using Alice.Config;
using RenvaNix.Util;

namespace Alice.Net.Socket.GvgBattle
{
	public static class GvgBattleSocketEmitServerUrlExtension
	{
		public static string ToUrl( this GvgBattleSocketEmitServerUrl url )
		{
            return AppUrl.GetApiUrlForReflector("/json/gvg/" + StringUtil.ToSnake(url.ToString()));
		}
	}
}

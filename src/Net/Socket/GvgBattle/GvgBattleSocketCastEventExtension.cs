/*
 * Turns a cast event enum member into its event string via StringUtil.ToSnake.
 */
using RenvaNix.Util;

namespace Alice.Net.Socket.GvgBattle
{
    public static class GvgBattleSocketCastEventExtension
    {
        public static string ToEventString(this GvgBattleSocketCastEvent url)
        {
            return StringUtil.ToSnake(url.ToString());
        }
    }
}

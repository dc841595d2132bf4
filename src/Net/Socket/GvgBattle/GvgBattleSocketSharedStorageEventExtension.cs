/*
 * Turns a shared-storage event enum member into its event name via StringUtil.ToSnake.
 */
using RenvaNix.Util;

namespace Alice.Net.Socket.GvgBattle
{
    public static class GvgBattleSocketSharedStorageEventExtension
    {
        public static string ToEventName(this GvgBattleSocketSharedStorageEvent eventType)
        {
            return StringUtil.ToSnake(eventType.ToString());
        }
    }
}

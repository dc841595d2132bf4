/*
 * Turns a shared-storage event enum value into the snake-cased name used for storage writes, reads
 * and the room's change handler.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using Alice.Config;
	using RenvaNix.Util;

	/// <summary>
	/// サーバーに共有ストレージを依頼する時のイベント
	/// </summary>
	public static class QuestBattleSocketSharedStorageEventExtension
	{
		public static string ToEventName(this QuestBattleSocketSharedStorageEvent eventType)
		{
			return StringUtil.ToSnake(eventType.ToString());
		}
	}
}

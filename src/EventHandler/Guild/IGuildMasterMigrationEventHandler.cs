using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドマスター譲渡イベントハンドラ
    /// </summary>
    public interface IGuildMasterMigrationEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルドマスター譲渡ボタン押下
        /// </summary>
        /// <param name="migratedUserId">ユーザID</param>
        void OnClickMasterMigration(int migratedUserId);
    }
}

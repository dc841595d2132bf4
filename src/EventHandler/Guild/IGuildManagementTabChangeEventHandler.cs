using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド管理情報画面タブ切り替え用のイベントハンドラ
    /// </summary>
    public interface IGuildManagementTabChangeEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// タブ切り替え
        /// </summary>
        /// <param name="tabId">タブID</param>
        void OnTabChange(int tabId);
    }
}

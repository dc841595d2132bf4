using UnityEngine.EventSystems;

namespace Alice.EventHandler.Item
{
    /// <summary>
    /// 設備詳細ポップアップのイベントハンドラ
    /// </summary>
    public interface IItemDetailPopupEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 設備詳細ポップアップ表示ボタン押下
        /// </summary>
        void OnOpenItemDetailPopup(int type, int id);
    }
}

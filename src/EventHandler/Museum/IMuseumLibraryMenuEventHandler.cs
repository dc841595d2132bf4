using Alice.View.Museum;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Museum
{
    /// <summary>
    /// ライブラリメニューのイベントハンドラ
    /// </summary>
    public interface IMuseumLibraryMenuEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// AKBメニューボタン押下
        /// </summary>
        /// <param name="type">メニューのタイプ</param>
        void OnMuseumLibraryMenuButton(MuseumLibraryMenuButton.Type type);
    }
}

using Alice.View.Museum;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Museum
{
    /// <summary>
    /// ミュージアムトップのイベントハンドラ
    /// </summary>
    public interface IMuseumTopEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ミュージアムトップメニューの処理
        /// </summary>
        /// <param name="type">メニューのタイプ</param>
        void OnMuseumTopButton(MuseumTopButton.Type type);
    }
}

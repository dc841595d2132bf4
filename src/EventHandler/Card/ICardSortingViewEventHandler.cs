/*
 * Parameterless callback for a click on the card sorting view.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary>カードソート表示のイベントハンドラー</summary>
    public interface ICardSortingViewEventHandler : IEventSystemHandler
    {
        void OnClickSortingView();
    }
}

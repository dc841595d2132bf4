/*
 * Receives the sort type and sort order as integers, plus a PopupView.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary>カードソートのイベントハンドラー</summary>
    public interface ICardSortingEventHandler : IEventSystemHandler
    {
        void OnClickSorting(int sortingType, int sortingOrderType, PopupView popupView);
    }
}

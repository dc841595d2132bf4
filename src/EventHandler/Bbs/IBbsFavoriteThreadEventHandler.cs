/*
 * Receives a thread id and an isFavorite flag on click.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsFavoriteThreadEventHandler : IEventSystemHandler
    {
        void OnClickFavoriteThread(int id, bool isFavorite);
    }
}

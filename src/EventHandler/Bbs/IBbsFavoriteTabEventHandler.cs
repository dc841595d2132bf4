/*
 * Favorite tab click callback; insideScene is true unless passed otherwise.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsFavoriteTabEventHandler : IEventSystemHandler
    {
        void OnClickFavoriteTab(bool insideScene = true);
    }
}

/*
 * Receives a SwipeSurfaceManager swipe direction along with the swiped surface GameObject.
 */
using Alice.Manager.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface ISwipeSurfaceEventHandler : IEventSystemHandler
    {
        void OnSwipe(SwipeSurfaceManager.SwipeDirection direction, GameObject surface);
    }
}

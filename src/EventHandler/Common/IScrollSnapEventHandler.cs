/*
 * Receives the updated horizontal and vertical scroll snap indexes and the view GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IScrollSnapEventHandler : IEventSystemHandler
    {
        void OnScrollSnapUpdateIndex(int horizontalIndex, int verticalIndex, GameObject view);
    }
}

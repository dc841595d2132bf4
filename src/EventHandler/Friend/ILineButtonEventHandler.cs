/*
 * Parameterless click callback; no data is passed.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface ILineButtonEventHandler : IEventSystemHandler
    {
        void OnLineButtonClicked();
    }
}

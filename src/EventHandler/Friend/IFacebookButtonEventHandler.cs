/*
 * Parameterless click callback; no data is passed.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFacebookButtonEventHandler : IEventSystemHandler
    {
        void OnFacebookButtonClicked();
    }
}

/*
 * Declares one parameterless callback for showing the profile's guild battle status view.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    public interface IProfileGvgStatusViewEventHandler : IEventSystemHandler
    {
        void OnGvgStatusView();
    }
}

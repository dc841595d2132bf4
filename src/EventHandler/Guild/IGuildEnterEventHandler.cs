/*
 * Parameterless callback for a guild enter visit.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    public interface IGuildEnterEventHandler : IEventSystemHandler
    {
        void OnGuildEnterVisit();
    }
}

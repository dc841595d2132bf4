/*
 * Receives an IEnumerator coroutine that a controller asks to have started.
 */
using System.Collections;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface ICoroutineEventHandler : IEventSystemHandler
    {
        void OnStartCoroutineFromController(IEnumerator coroutine);
    }
}

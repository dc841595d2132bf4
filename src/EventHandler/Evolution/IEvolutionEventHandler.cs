/*
 * Parameterless callback that executes an evolution.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Evolution
{
    public interface IEvolutionEventHandler : IEventSystemHandler
    {
        void OnEvolutionExecute();
    }
}

/*
 * Parameterless callback for a click on the refine view.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    public interface ICardRefineViewEventHandler : IEventSystemHandler
    {
        void OnClickRefineView();
    }
}

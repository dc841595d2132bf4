/*
 * Parameterless callback for the character refine OK button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Character
{
    public interface ICharacterRefineEventHandler : IEventSystemHandler
    {
        void OnCharacterRefineOkButtonClicked();
    }
}

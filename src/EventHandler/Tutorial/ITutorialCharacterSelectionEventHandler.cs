/*
 * Declares tutorial character selection calls: pick a character, optionally playing voice, then
 * complete.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    public interface ITutorialCharacterSelectionEventHandler : IEventSystemHandler
    {
        void OnSelectTutorialCharacter(int characterMstId, bool playVoice);
        void OnCompleteSelection();
    }
}

/*
 * Receives the CharacterModel of a pressed character part.
 */
using Alice.Model.Character;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Character
{
    public interface ICharacterPartsPressEventHandler : IEventSystemHandler
    {
        void OnPressCharacter(CharacterModel characterModel);
    }
}

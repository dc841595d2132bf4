/*
 * Receives the CharacterModel of a clicked character part.
 */
using Alice.Model.Character;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Character
{
    public interface ICharacterPartsClickEventHandler : IEventSystemHandler
    {
        void OnClickCharacter(CharacterModel characterModel);
    }
}

/*
 * One parameterless callback per collection category button: weapon, protector, nightmare and
 * character.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Collection
{
    public interface ICollectionEventHandler : IEventSystemHandler
    {
        void OnWeaponButtonClicked();
        void OnProtectorButtonClicked();
        void OnNightMareButtonClicked();
        void OnCharacterButtonClicked();
    }
}

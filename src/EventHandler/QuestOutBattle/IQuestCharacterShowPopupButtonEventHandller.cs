/*
 * Declares a click call carrying a character's unique id and the sprite to show.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestCharacterShowPopupButtonEventHandller : IEventSystemHandler
    {
        void OnClickCharacterShowPopup(int characterUniqueId, Sprite characterSprite);
    }
}

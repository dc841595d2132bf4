/*
 * Receives the job story GameObject for a character detail story check.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Character
{
    /// <summary>キャラクター　詳細のイベントハンドラー</summary>
    public interface ICharacterDetailEventHandler : IEventSystemHandler
    {
        void OnCheckStoryOpen(UnityEngine.GameObject jobStoryParts);
    }
}

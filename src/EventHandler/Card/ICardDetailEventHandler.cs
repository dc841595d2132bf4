/*
 * Card detail callbacks: one receives a lock flag for the icon, the other a card story GameObject
 * to check.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Card
{
    /// <summary>カード詳細のイベントハンドラー</summary>
    public interface ICardDetailEventHandler : IEventSystemHandler
    {
        void OnSetlockIcon(bool isLock);

        void OnCheckStoryOpen(UnityEngine.GameObject cardStoryParts);
    }
}

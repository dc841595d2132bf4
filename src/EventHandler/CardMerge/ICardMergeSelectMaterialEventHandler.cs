/*
 * Select and unselect callbacks, each given a card data id.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.CardMerge
{
    public interface ICardMergeSelectMaterialEventHandler : IEventSystemHandler
    {
        void OnSelect(int cardDataId);
        void OnUnSelect(int cardDataId);
    }
}

/*
 * Parameterless callback for the block list button.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IBlockListButtonEventHandler : IEventSystemHandler
    {
        void OnBlockListButtonClicked();
    }
}

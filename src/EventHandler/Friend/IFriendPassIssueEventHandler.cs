/*
 * Receives the page popup name for issuing a friend pass.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Friend
{
    public interface IFriendPassIssueEventHandler : IEventSystemHandler
    {
        void OnFriendPassIssue(string pagePopUpName);
    }
}

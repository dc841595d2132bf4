/*
 * Navigator talk callbacks: one receives a TalkEvent, the other signals that the talk finished.
 */
using Alice.Controller.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface INavigatorTalkEventHandler : IEventSystemHandler
    {
        void OnNavigatorTalkFinished();

        void OnNavigatorTalk(TalkEvent talkEvent);
    }
}

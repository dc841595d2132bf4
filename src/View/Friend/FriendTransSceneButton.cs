/*
 * Button with no runtime setters: Execute passes the scene name and page mode, both set only in
 * the inspector, to the handler's scene transition call.
 */
using Alice.EventHandler.Friend;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendTransSceneButton : BaseButton<IFriendTransSceneEventHandler>
    {

        [SerializeField]
        protected string sceneName;
        [SerializeField]
        protected int pageMode;

        public override void Execute(IFriendTransSceneEventHandler controller)
        {
            controller.TransitionSceneFriend(sceneName,pageMode);
        }
    }
}

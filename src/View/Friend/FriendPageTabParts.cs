/*
 * Tab button holding a count text and a sort button; SetUI writes the given count string unchanged
 * into friendCountText.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.MedalTrade;
using Alice.View.Common;

namespace Alice.View.Friend
{
    public class FriendPageTabParts : BaseButton<IMedalTradeTopEventHandler>
    {
        public Text friendCountText;
        public Button sortButton;

        public void SetUI(string count)
        {
            friendCountText.text = count;
        }
    }
}

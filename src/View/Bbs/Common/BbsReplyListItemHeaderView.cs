/*
 * Only holds three public Text labels for a reply header, which callers fill directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.Common
{
    public class BbsReplyListItemHeaderView : MonoBehaviour
    {
        public Text replyUserNameAndNumberText;
        public Text createdTimeText;
        public Text fromConversationButtonText;
    }
}

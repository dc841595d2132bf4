using UnityEngine;

namespace Alice.View.Friend
{
    public class FriendFollowParts : MonoBehaviour
    {
        /// <summary>
        /// Selects which action buttons a list row shows; NONE acts as the default case in
        /// SetButton.
        /// </summary>
        public enum ListType
        {
            /// <summary> フォローしてる </summary>
            FOLLOW,
            /// <summary> フォローされてる </summary>
            FOLLOWED,
            /// <summary> ブロック </summary>
            BLOCK,
            /// <summary> その他 </summary>
            NONE,
        }
    }
}

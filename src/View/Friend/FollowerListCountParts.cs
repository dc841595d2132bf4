/*
 * Shows a follower list count in a Text label as the count over a cap of 150. Start calls
 * Initialize, which sets a fixed count of 99, so the label reads "99/150".
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Friend
{
    public class FollowerListCountParts : MonoBehaviour
    {
        private const int followerListCountMaxNum = 150;

        [SerializeField]
        private Text followerValueText = default;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetFollowerListCountView(99);
        }

        private void SetFollowerListCountView(int followerListCountNum)
        {
            // A count of zero or below logs an error and leaves the label's text unchanged.
            if (followerListCountNum <= 0)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            followerValueText.text = followerListCountNum + "/" + followerListCountMaxNum;
        }
    }
}

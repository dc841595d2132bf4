/*
 * Shows a follow list count in a Text label as the count over a cap of 100. Start calls
 * Initialize, which sets a fixed count of 99, so the label reads "99/100".
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Friend
{
    public class FollowListCountParts : MonoBehaviour
    {
        private const int followListCountMaxNum = 100;

        [SerializeField]
        private Text followValueText = default;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetFollowListCountView(99);
        }

        private void SetFollowListCountView(int followListCountNum)
        {
            // A count of zero or below logs an error and leaves the label's text unchanged.
            if (followListCountNum <= 0)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            followValueText.text = followListCountNum + "/" + followListCountMaxNum;
        }
    }
}

/*
 * A reward line that shows a name and count as "name x count". SetUI groups the count's thousands,
 * so 2500 gives "name x 2,500".
 */
using Alice.Model.Common;
using Alice.Model.Mission;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションの報酬受け取りView
    /// </summary>
    public class MissionRewardView : MonoBehaviour
    {
        private const string missionRewardMessageStr = "{0} x {1}";

        [SerializeField]
        private Text missionRewardText = null;

        public void SetUI(string rewardName, int rewardCount)
        {
            missionRewardText.text = string.Format(missionRewardMessageStr, rewardName, rewardCount.ToString("#,0"));
        }
    }
}

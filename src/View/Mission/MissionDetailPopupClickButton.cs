/*
 * Detail button on a mission row. When clicked, it reports the row's mission ID and reward icon
 * sprite to the mission top handler.
 */
using Alice.EventHandler.Mission;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッション 詳細ボタンクリック処理
    /// </summary>
    public class MissionDetailPopupClickButton : BaseButton<IMissionTopEventHandler>
    {
        [SerializeField]
        private MissionItemView missionItemView;

        private void Awake()
        {
            // When none is assigned in the inspector, the nearest MissionItemView on this object
            // or above it is used.
            if (missionItemView == null)
            {
                missionItemView = GetComponentInParent<MissionItemView>();
            }
        }

        public override void Execute(IMissionTopEventHandler controller)
        {
            controller.OnMissionDetailPopupButtonClick(missionItemView.MissionMstId,missionItemView.RewardIconImage);
        }
    }
}

/*
 * Claim button on a mission row that passes the row's mission ID to the mission top handler's
 * one-reward callback.
 */
using Alice.EventHandler.Mission;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッション 受け取りボタンクリック処理
    /// </summary>
    public class MissionGetOneRewardClickButton : BaseButton<IMissionTopEventHandler>
    {
        [SerializeField]
        private MissionItemView missionItemView;

        private void Awake()
        {
            // Falls back to the enclosing MissionItemView when none is assigned. This runs in
            // Awake, before any click.
            if (missionItemView == null)
            {
                missionItemView = GetComponentInParent<MissionItemView>();
            }
        }

        public override void Execute(IMissionTopEventHandler controller)
        {
            controller.OnMissionGetOneRewardClick(missionItemView.MissionMstId);
        }
    }
}

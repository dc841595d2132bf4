/*
 * Tab button that sends the tab type of its MissionTabView to the mission top handler on click.
 */
using Alice.EventHandler.Mission;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションタブ処理
    /// </summary>
    public class MissionTabClickButton : BaseButton<IMissionTopEventHandler>
    {
        [SerializeField]
        private MissionTabView missionTabView;

        private void Awake()
        {
            // An unassigned view is looked up on this object or its parents in Awake.
            if (missionTabView == null)
            {
                missionTabView = GetComponentInParent<MissionTabView>();
            }
        }

        public override void Execute(IMissionTopEventHandler controller)
        {
            controller.OnMissionTabClick(missionTabView.MissionTabType);
        }
    }
}

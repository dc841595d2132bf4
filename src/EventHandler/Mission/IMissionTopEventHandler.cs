using Alice.View.Mission;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Mission
{
    /// <summary>
    /// ミッショントップのイベントハンドラ
    /// </summary>
    public interface IMissionTopEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ミッションタブのボタン押下
        /// </summary>
        /// <param name="missionTabType">ミッションタブの列挙型</param>
        void OnMissionTabClick(MissionTabManagerView.MissionTabType missionTabType);
        
        /// <summary>
        /// 「Details」ボタン押下
        /// </summary>
        /// <param name="missionMstId">ミッションマスタID</param>
        /// <param name="sprite">ミッションスプライト</param>
        void OnMissionDetailPopupButtonClick(int missionMstId, Sprite sprite);

        /// <summary>
        /// 「受け取る」ボタン押下
        /// </summary>
        /// <param name="missionMstId">ミッションマスタID</param>
        void OnMissionGetOneRewardClick(int missionMstId);
    }
}

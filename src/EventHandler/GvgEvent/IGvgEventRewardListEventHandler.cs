using Alice.Model.GvgEventReward;
using Alice.View.GvgEvent;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GvgEvent
{
    /// <summary>
    /// ギルド対戦イベント報酬一覧
    /// </summary>
    public interface IGvgEventRewardListEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// タブ変更処理
        /// </summary>
        /// <param name="GvgEventRewardType">報酬の種類タイプ</param>
        /// <param name="GvgEventRewardListPopUpParts">ポップアップ</param>
        void OnClickRewardTabSwitchViewButton(GvgEventRewardModel.GvgEventRewardType GvgEventRewardType, GvgEventRewardListPopUpParts GvgEventRewardListPopUpParts);
    }
}

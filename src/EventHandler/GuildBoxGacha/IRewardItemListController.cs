using Alice.View.GuildBoxGacha;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.GuildBoxGacha
{
    /// <summary>
    /// 報酬リストの内容に関してのコントロールを記すインターフェース
    /// </summary>
    public interface IRewardItemListController : IEventSystemHandler
    {
        /// <summary>
        /// 詳細ポップアップ呼び出し
        /// </summary>
        void OnShowCommonObjectDetailPopup(RewardItemListView rewardItemListView);
    }
}

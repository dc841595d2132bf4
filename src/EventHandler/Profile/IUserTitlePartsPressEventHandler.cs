using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ユーザー称号パーツの長押し用イベントハンドラ
    /// </summary>
    public interface IUserTitlePartsPressEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー称号選択時の長押し用
        /// </summary>
        /// <param name="userTitleMstId">ユーザー称号ID</param>
        void OnPressUserTitle(int userTitleMstId);
    }
}

using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ユーザー称号称号設置ボタンのハンドラ
    /// </summary>
    public interface IUserSetTitleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー称号設置ボタン押下
        /// </summary>
        /// <param name="userTitleMstId">ユーザー称号ID</param>
        /// <param name="popupView">ポップアップ</param>
        void OnClickUserSetTitleButton(int userTitleMstId, PopupView popupView);
    }
}

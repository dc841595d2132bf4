using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ユーザー称号パーツのクリック用イベントハンドラ
    /// </summary>
    public interface IUserTitlePartsClickEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー称号選択時のクリック用
        /// </summary>
        /// <param name="userTitleMstId">ユーザー称号ID</param>
        void OnClickUserTitle(int userTitleMstId);
    }
}

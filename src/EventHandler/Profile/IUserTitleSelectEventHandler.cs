using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// ユーザー設置称号チェック用イベントハンドラ
    /// </summary>
    public interface IUserTitleSelectEventHandler: IEventSystemHandler
    {
        /// <summary>
        /// ユーザー称号設置時の確認用ポップアップのOKボタンをクリック
        /// </summary>
        /// <param name="userTitleMstId">ユーザー称号</param>
        void OnClickUserSelectTitleConfirmPopupButton(int userTitleMstId);
    }
}

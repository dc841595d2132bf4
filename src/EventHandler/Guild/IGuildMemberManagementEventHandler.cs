using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド管理編集画面のイベントハンドラ
    /// </summary>
    public interface IGuildMemberManagementEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルド脱退ボタン押下
        /// </summary>
        void OnClickGuildLeaveButton();
        
        /// <summary>
        /// ギルド解散ボタン押下
        /// </summary>
        void OnClickGuildDissolutionButton();

        /// <summary>
        /// 「除名」ボタン押下
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="userName">ユーザ名称</param>
        void OnClickRemoveMemberButton(int userId, string userName);
    }
}

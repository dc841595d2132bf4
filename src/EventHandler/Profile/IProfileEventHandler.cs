using Alice.View.Profile;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Profile
{
    /// <summary>
    /// プロフィールイベント
    /// </summary>
    public interface IProfileEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ユーザー名OKボタンタップ
        /// </summary>
        /// <param name="UserNameEditPopupParts">ユーザー名編集ポップアップパーツ</param>
        void OnUserNameOkButtonClicked(UserNameEditPopupParts UserNameEditPopupParts);

        /// <summary>
        /// コメントOKボタンタップ
        /// </summary>
        /// <param name="userCommentEditPopupParts">ユーザーコメント編集ポップアップパーツ</param>
        void OnUserCommentOkButtonClicked(UserCommentEditPopupParts userCommentEditPopupParts);

        /// <summary>
        /// ギルド遷移ボタン押下
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        /// <param name="isGuildAvailable">ギルドの有無</param>
        /// <param name="isJoinGuild">選択されたユーザのギルドに加入しているか</param>
        void OnProfileGuildButtonClicked(int guildDataId, bool isGuildAvailable, bool isJoinGuild);
        
        /// <summary>
        /// ギルド招待ボタン押下
        /// </summary>
        /// <param name="isGuildAvailable">ギルドの有無</param>
        /// <param name="isSelfGuildJoined">自分自身がギルドに加入しているか</param>
        void OnGuildInvitationButtonClicked(bool isGuildAvailable, bool isSelfGuildJoined);

        /// <summary>
        /// フォロー解除ボタン押下
        /// </summary>
        void OnUnFollowButtonClicked();
        
        /// <summary>
        /// ブロック解除ボタン押下
        /// </summary>
        void OnUnBlockButtonClicked();
        
        /// <summary>
        /// ウエポン詳細ボタン押下
        /// </summary>
        void OnWeaponButtonClicked();
        
        /// <summary>
        /// ナイトメア詳細ボタン押下
        /// </summary>
        void OnNightmareButtonClicked();

        /// <summary>
        /// チャット遷移ボタン押下
        /// </summary>
        void OnChatButtonClicked(bool canClick);
        
        /// <summary>
        /// 称号設置ボタン押下
        /// </summary>
        void OnUserTitleSelectButtonClicked();
    }
}

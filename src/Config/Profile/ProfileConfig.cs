/*
 * Groups profile constants: the player ID length, the position, scale and camera name for the
 * character object, the name and comment length limits, the cost of a rename, and placeholder and
 * popup texts. The placeholder texts begin with no number, so the limit, UserNameLength 10 or
 * CommentLength 100, has to be placed in front of them when shown. All values are const and are
 * compiled into the assemblies that use them.
 */
using UnityEngine;

namespace Alice.Config.Profile
{ 
    /// <summary>プロフィール関連の定数を管理するクラス</summary>
    public static class ProfileConfig
    {
        #region プロフィール関連

        /// <summary>プレイヤーIDの文字数</summary>
        public const int PlayerIdLength = 9;

        /// <summary>スパインのオブジェクト名</summary>
        public const string SpineName = "SpineCharacter";

        /// <summary>スパインをどのカメラで映すか</summary>
        public const string SpineCamera = "MainUI";

        /// <summary>スパインのｘ座標</summary>
        public const float SpinePositionX = -2.5f;

        /// <summary>スパインのｙ座標</summary>
        public const float SpinePositionY = -3.5f;

        /// <summary>スパインのｚ座標</summary>
        public const float SpinePositionZ = 0f;

        /// <summary>スパインのｘサイズ</summary>
        public const float SpineSizeX = 0.5f;

        /// <summary>スパインのｙサイズ</summary>
        public const float SpineSizeY = 0.5f;

        /// <summary>スパインのｚサイズ</summary>
        public const float SpineSizeZ = 1f;

        #endregion

        #region ユーザーネーム変更画面関連

        /// <summary>ユーザーネーム作成時の文字数制限及び変更のときの文字数制限</summary>
        public const int UserNameLength = 10;

        /// <summary>ユーザーネーム変更に必要な金額</summary>
        public const int UserNameCoin = 400;

        #endregion

        #region ひとことコメント新規登録画面関連

        /// <summary>ひとことコメント文字数</summary>
        public const int CommentLength = 100;

        #endregion


        #region プレースホルダーのテキスト

        /// <summary>
        /// ユーザーネーム変更プレースホルダー文言
        /// </summary>
        public const string EditUserNamePlaceholderMessage = "個字以內為上限。";

        /// <summary>
        /// プレースホルダー文言
        /// </summary>
        public const string EditCommentPlaceholderMessage = "個字以內為上限。";

        #endregion

        // ポップアップテキスト
        public const string BlockFailedMessage          = "由於是追蹤對象，封鎖失敗。";
        /// <summary>
        /// The follow and block confirmations contain \r\n breaks but no {0} placeholder, so any
        /// name has to be joined to them by concatenation or shown separately.
        /// </summary>
        public const string FollowFailedMessage         = "追蹤失敗。";
        public const string FollowConfirmMessage        = "要追蹤\r\n嗎？\r\n";
        public const string FollowDeleteConfirmMessage  = "要解除追蹤\r\n嗎？\r\n";
        public const string BlockConfirmMessage         = "要封鎖\r\n嗎？\r\n";
        public const string UnBlockConfirmMessage       = "要解除封鎖\r\n嗎？\r\n";
        public const string GuildInviteConfirmMessage   = "要邀請\r\n嗎？\r\n";
        /// <summary>
        /// This confirmation names crystals as the cost but gives no amount; UserNameCoin holds 400
        /// in this class.
        /// </summary>
        public const string EditUserNameConfirmMessage  = "要消耗水晶變更名字嗎？";

        /// <summary>
        /// The two rename errors are kept apart: one covers empty input, the other a name that did
        /// not change.
        /// </summary>
        public const string EditUserNameErrorMessage    = "由於沒有輸入文字，變更失敗。";
        public const string NotEditUserNameErrorMessage = "名字未變更。";
    }
}

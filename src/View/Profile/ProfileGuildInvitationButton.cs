/*
 * Guild invitation button on a profile. SetData stores the target's guild state and the viewer's
 * own guild state, and a click forwards both to the profile handler, which decides what to do.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
    /// <summary>
    /// ギルド勧誘ボタン
    /// </summary>
    public class ProfileGuildInvitationButton : BaseButton<IProfileEventHandler>
    {
        /// <summary>
        /// ギルドに所属しているかどうか
        /// </summary>
        private bool isGuildAvailable;
        
        /// <summary>
        /// 自分がギルドに参加しているかどうか
        /// </summary>
        private bool isSelfGuildJoined;
        
        /// <summary>
        /// データをセットする
        /// </summary>
        /// <param name="isAvailable">ギルドに所属しているかどうか</param>
        /// <param name="isSelfGuildJoined">自分がギルドに参加しているかどうか</param>
        public void SetData(bool isGuildAvailable, bool isSelfGuildJoined)
        {
            // Both flags stay false until SetData runs, and a click sends whatever was stored
            // last.
            this.isGuildAvailable = isGuildAvailable;
            this.isSelfGuildJoined = isSelfGuildJoined;
        }
		
        // ----------------イベントハンドラ------------------

        /// <summary>
        /// IProfileEventHandlerが実行される
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IProfileEventHandler controller)
        {
            // Only the stored flags are sent; no guild id goes with the invitation click.
            controller.OnGuildInvitationButtonClicked(isGuildAvailable, isSelfGuildJoined);
        }
    }
}

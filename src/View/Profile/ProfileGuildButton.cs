using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
    /// <summary>
    /// ギルドボタン
    /// </summary>
    public class ProfileGuildButton : BaseButton<IProfileEventHandler>
    {
        /// <summary>
        /// ギルドID
        /// </summary>
        private int guildDataId;
        
        /// <summary>
        /// ギルドに所属しているかどうか
        /// </summary>
        private bool isGuildAvailable;
        
        /// <summary>
        /// ギルドに参加しているかどうか
        /// </summary>
        private bool isJoinGuild;
        
        /// <summary>
        /// データをセットする
        /// </summary>
        /// <param name="guildDataId">ギルドID</param>
        /// <param name="isAvailable">ギルドに所属しているかどうか</param>
        public void SetData(int guildDataId, bool isGuildAvailable, bool isJoinGuild)
        {
            // These are cached so that Execute can pass the state as it was when the profile was
            // drawn.
            this.guildDataId = guildDataId;
            this.isGuildAvailable = isGuildAvailable;
            this.isJoinGuild = isJoinGuild;
        }
		
        // ----------------イベントハンドラ------------------

        /// <summary>
        /// IProfileEventHandlerが実行される
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IProfileEventHandler controller)
        {
            controller.OnProfileGuildButtonClicked(guildDataId, isGuildAvailable, isJoinGuild);
        }
    }
}

using Alice.Model.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド役職のイベントハンドラ
    /// </summary>
    public interface IGuildRoleEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「任命」ボタン押下
        /// </summary>
        /// <param name="guildUserModel">ギルドユーザーモデル</param>
        /// <param name="selectedGuildRoleMstId">選択されたロールID</param>
        void OnClickAppointButton(GuildUserModel guildUserModel, int selectedGuildRoleMstId);
        
        /// <summary>
        /// 「解任」ボタン押下
        /// </summary>
        /// <param name="guildUserModel">ギルドユーザーモデル</param>
        /// <param name="selectedGuildRoleMstId">選択されたロールID</param>
        void OnClickDismissalButton(GuildUserModel guildUserModel, int selectedGuildRoleMstId);
    }
}

using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド役職設定ページのイベントハンドラ
    /// </summary>
    public interface IGuildRoleSettingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「保存」ボタン押下
        /// </summary>
        /// <param name="guildRoleMstId">選択されたロールID</param>
        void OnClickGuildRoleSetting(int guildRoleMstId);
    }
}

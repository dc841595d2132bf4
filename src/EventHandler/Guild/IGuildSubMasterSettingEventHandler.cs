using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド副ギルドマスターの設定・解除用イベントハンドラ
    /// </summary>
    public interface IGuildSubMasterSettingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 設定ボタン/設定解除ボタンクリック
        /// </summary>
        /// <param name="settingUserId">設定対象のユーザID</param>
        /// <param name="isSetting">true:設定、false:解除</param>
        void OnClickSubMasterSetting(int settingUserId, bool isSetting);
    }
}

using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドお知らせの設定ページのイベントハンドラ
    /// </summary>
    public interface IGuildNotificationSettingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「保存」ボタン押下
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        /// <param name="isGvgPushCall">ギルド対戦通知</param>
        /// <param name="gvgPushCallComment">ギルド対戦コメント</param>
        void OnClickGuildNotification(int guildDataId, bool isGvgPushCall, string gvgPushCallComment);
    }
}

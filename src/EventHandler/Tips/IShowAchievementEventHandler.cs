using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tips
{
    /// <summary>
    /// アチーブメント達成通知イベントハンドラ
    /// </summary>
    public interface IShowAchievementEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 通知クリック時
        /// </summary>
        void OnShowAchievementButton();
    }
}

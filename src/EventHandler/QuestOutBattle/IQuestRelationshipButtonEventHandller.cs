using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// フレンド申請&プレイヤー解除ボタン押下時のイベント
    /// </summary>
    public interface IQuestRelationshipButtonEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// フレンド申請ボタンクリック
        /// </summary>
        void OnClickFollow(int targetUserId);

        /// <summary>
        /// プレイヤー解除ボタンクリック
        /// </summary>
        void OnClickRelease(int targetUserId);
    }
}

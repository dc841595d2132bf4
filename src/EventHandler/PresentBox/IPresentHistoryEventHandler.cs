using UnityEngine.EventSystems;

namespace Alice.EventHandler.PresentBox
{
    /// <summary>
    /// プレゼントの履歴のハンドラ
    /// </summary>
    public interface IPresentHistoryEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プレゼント履歴の矢印をクリックしたタイミングで呼ばれる
        /// </summary>
        /// <param name="isLeftArrow">右矢印：false、左矢印: true</param>
        void OnPresentHistoryArrowClick(bool isLeftArrow);
    }
}

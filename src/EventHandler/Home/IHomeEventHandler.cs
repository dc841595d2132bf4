using UnityEngine.EventSystems;

namespace Alice.EventHandler.Home
{
    /// <summary>
    /// ホーム画面のイベントハンドラ (marks the controller home views send their events to; the
    /// scene changes come through ITransitionSceneStartEventHandler)
    /// </summary>
    public interface IHomeEventHandler : IEventSystemHandler
    {
    }
}

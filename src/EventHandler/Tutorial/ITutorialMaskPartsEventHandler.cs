using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// チュートリアルマスクのイベントハンドラ (marks the controller that shows TutorialMaskParts)
    /// </summary>
    public interface ITutorialMaskPartsEventHandler : IEventSystemHandler
    {
    }
}

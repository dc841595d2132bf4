/*
 * Deriving from IEventSystemHandler lets Unity's ExecuteEvents call implementers; insideScene
 * defaults to true.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    public interface IBbsCategoryTabEventHandler : IEventSystemHandler
    {
        void OnClickCategoryTab(View.Bbs.ThreadList.BbsTabViewType tabCategory, bool insideScene = true);
    }
}

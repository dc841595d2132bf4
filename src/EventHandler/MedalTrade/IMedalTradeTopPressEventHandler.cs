using UnityEngine.EventSystems;

namespace Alice.EventHandler.MedalTrade
{
    /// <summary>
    /// メダル交換トップの長押しイベントハンドラ (marks the medal trade top controller as the
    /// target of press events; the item and card presses come through BaseController's handlers)
    /// </summary>
    public interface IMedalTradeTopPressEventHandler : IEventSystemHandler
    {
    }
}

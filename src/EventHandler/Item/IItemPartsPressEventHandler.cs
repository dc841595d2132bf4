using UnityEngine.EventSystems;

namespace Alice.EventHandler.Item
{
    /// <summary>
    /// アイテムUIパーツのプレスイベントハンドラ
    /// </summary>
    public interface IItemPartsPressEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アイテム長押し時の処理
        /// </summary>
        /// <param name="itemMstId">アイテムマスタID</param>
        void OnPressItem(int itemMstId);
    }
}

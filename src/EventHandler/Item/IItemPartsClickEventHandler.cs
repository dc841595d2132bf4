using UnityEngine.EventSystems;

namespace Alice.EventHandler.Item
{
    /// <summary>
    /// アイテムUIパーツのクリックイベントハンドラ
    /// </summary>
    public interface IItemPartsClickEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アイテムクリック時の処理
        /// </summary>
        /// <param name="itemMstId">アイテムマスタID</param>
        void OnClickItem(int itemMstId);
    }
}
